// Stand-in for Enterprise Library's Data Access block, which no registry serves: it hands the
// work to MariaDB through MySqlConnector in place of SQL Server. Only the members that the
// project calls are here.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// One configured database. Each call opens a connection of its own and closes it after, unless
    /// it is given a transaction: then it runs on that transaction's connection.
    /// </summary>
    public class Database
    {
        // T-SQL's "select top N ..." is MariaDB's "select ... limit N".
        private static readonly Regex SelectTop = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly string connectionString;

        public Database(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DbConnection CreateConnection()
        {
            return new MySqlConnection(connectionString);
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return new MySqlCommand(query);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public object GetParameterValue(DbCommand command, string name)
        {
            return command.Parameters[name].Value;
        }

        public object ExecuteScalar(DbCommand command)
        {
            return Run(command, null, c => c.ExecuteScalar());
        }

        public object ExecuteScalar(CommandType commandType, string commandText)
        {
            return ExecuteScalar(TextCommand(commandType, commandText));
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            return ExecuteNonQuery(command, null);
        }

        public int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
        {
            return Run(command, transaction, c => c.ExecuteNonQuery());
        }

        public int ExecuteNonQuery(CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(TextCommand(commandType, commandText), null);
        }

        public int ExecuteNonQuery(DbTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(TextCommand(commandType, commandText), transaction);
        }

        public int ExecuteNonQuery(string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteNonQuery((DbTransaction)null, storedProcedureName, parameterValues);
        }

        public int ExecuteNonQuery(DbTransaction transaction, string storedProcedureName, params object[] parameterValues)
        {
            return RunProcedure(transaction, storedProcedureName, parameterValues, c => c.ExecuteNonQuery());
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            return ExecuteDataSet(command, null);
        }

        public DataSet ExecuteDataSet(DbCommand command, DbTransaction transaction)
        {
            return Run(command, transaction, Fill);
        }

        public DataSet ExecuteDataSet(CommandType commandType, string commandText)
        {
            return ExecuteDataSet(TextCommand(commandType, commandText), null);
        }

        public DataSet ExecuteDataSet(DbTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteDataSet(TextCommand(commandType, commandText), transaction);
        }

        public DataSet ExecuteDataSet(string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteDataSet((DbTransaction)null, storedProcedureName, parameterValues);
        }

        public DataSet ExecuteDataSet(DbTransaction transaction, string storedProcedureName, params object[] parameterValues)
        {
            return RunProcedure(transaction, storedProcedureName, parameterValues, Fill);
        }

        /// <summary>The reader closes its connection when it is disposed.</summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            Rewrite(command);
            DbConnection connection = CreateConnection();
            command.Connection = connection;
            connection.Open();
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        public IDataReader ExecuteReader(CommandType commandType, string commandText)
        {
            return ExecuteReader(TextCommand(commandType, commandText));
        }

        private static DbCommand TextCommand(CommandType commandType, string commandText)
        {
            return new MySqlCommand(commandText) { CommandType = commandType };
        }

        private static void Rewrite(DbCommand command)
        {
            if (command.CommandType == CommandType.Text)
            {
                // Enterprise Library sends command text unchanged; this stub turns a leading
                // "select top N" into a trailing limit, so "select top 1 * from T" runs as "select
                // * from T limit 1", while a top anywhere else in the text is left as written.
                command.CommandText = SelectTop.Replace(command.CommandText, "select $2 limit $1");
            }
        }

        private T Run<T>(DbCommand command, DbTransaction transaction, Func<DbCommand, T> work)
        {
            Rewrite(command);
            if (transaction != null)
            {
                command.Connection = transaction.Connection;
                command.Transaction = transaction;
                return work(command);
            }
            using (DbConnection connection = CreateConnection())
            {
                command.Connection = connection;
                connection.Open();
                return work(command);
            }
        }

        /// <summary>
        /// Parameter objects go in as they are; plain values are set by position on the parameters
        /// that the procedure declares.
        /// </summary>
        private T RunProcedure<T>(DbTransaction transaction, string name, object[] values, Func<DbCommand, T> work)
        {
            MySqlCommand command = new MySqlCommand(name) { CommandType = CommandType.StoredProcedure };
            return Run(command, transaction, c =>
            {
                if (values.Length > 0 && values[0] is DbParameter)
                {
                    foreach (DbParameter parameter in values)
                    {
                        command.Parameters.Add(parameter);
                    }
                }
                else if (values.Length > 0)
                {
                    // Enterprise Library sets every value passed here positionally, parameter
                    // objects included, and caches the procedure's derived parameters; this stub
                    // adds DbParameter objects as they are when the first value is one, and asks
                    // the server for the parameters on every call.
                    MySqlCommandBuilder.DeriveParameters(command);
                    for (int i = 0; i < values.Length; i++)
                    {
                        command.Parameters[i].Value = values[i] ?? DBNull.Value;
                    }
                }
                return work(c);
            });
        }

        private static DataSet Fill(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            using (MySqlDataAdapter adapter = new MySqlDataAdapter((MySqlCommand)command))
            {
                adapter.Fill(dataSet);
            }
            return dataSet;
        }
    }
}
