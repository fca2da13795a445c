// Stand-in for Enterprise Library's Data Access block, which no registry serves: it hands the
// work to MariaDB through MySqlConnector in place of SQL Server.
using System;
using System.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        /// <summary>The database that appSettings key defaultDatabase names.</summary>
        public static Database CreateDatabase()
        {
            return CreateDatabase(ConfigurationManager.AppSettings["defaultDatabase"]);
        }

        /// <summary>The database of the named entry of connectionStrings.</summary>
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = name == null ? null : ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
            {
                throw new InvalidOperationException("No connection string named '" + name + "' in the configuration.");
            }
            return new Database(settings.ConnectionString);
        }
    }
}
