#!/bin/sh
# Installs MariaDB from Debian's packages when it is missing, starts it on this machine, and
# creates the two databases that the tests and the example name (engineermanage, and
# engineermanage2 for InitBroker), their user, and the schema. Safe to run twice.
set -e
cd "$(dirname "$0")/.."
SUDO=""
[ "$(id -u)" -eq 0 ] || SUDO=sudo
if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
    $SUDO apt-get update -qq
    $SUDO env DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
if ! $SUDO mariadb-admin ping --silent >/dev/null 2>&1; then
    $SUDO service mariadb start >/dev/null
fi
for db in engineermanage engineermanage2; do
    $SUDO mariadb -e "CREATE DATABASE IF NOT EXISTS $db CHARACTER SET utf8mb4;
        CREATE USER IF NOT EXISTS 'engineer'@'localhost' IDENTIFIED BY 'engineer';
        GRANT ALL ON $db.* TO 'engineer'@'localhost';"
    $SUDO mariadb "$db" < EngiNeerManage.DAL/schema.sql
done
