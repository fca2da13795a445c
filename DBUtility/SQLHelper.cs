/*
 * Wraps an Enterprise Library Database and one DbConnection so that SQL text, parameterized
 * commands and stored procedures can run either alone or inside one shared transaction. Every
 * Execute method checks the same three conditions to choose between the Database overload that
 * takes the transaction and the one that does not: a transaction object exists, it still has a
 * connection, and IsTransation is set. For transactional work the order is Open, BeginTransaction,
 * the Execute calls, then CommitTransaction or RollbackTransaction, then Close, because the
 * transaction is begun on the held connection. InitBroker and ResumeBroker swap the database and
 * connection to a named or the default configuration. Commands are built by the PrepareCommand
 * overloads from the held connection.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Data.Common;

namespace DBUtility
{
    public class SQLHelper
    {
        /// <summary>
        /// The configured database that every Execute method sends its call through; InitBroker and
        /// ResumeBroker replace it.
        /// </summary>
        private Database db = null;
        /// <summary>
        /// Commands and transactions are both created from this one connection, so all users of an
        /// instance share it.
        /// </summary>
        private DbConnection dbConnection = null;
        /// <summary>
        /// Assigned by BeginTransaction and never cleared here; after a commit or rollback it still
        /// holds the finished transaction, which is why the routing checks also test IsTransation.
        /// </summary>
        private DbTransaction dbTransation = null;
        /// <summary>
        /// The lazily created shared object returned by Instance.
        /// </summary>
        private static SQLHelper _instance;
        private static readonly object instanceLock = new object();

        /// <summary>
        /// Creation happens under a lock so that concurrent first reads get one object. Its
        /// connection and any open transaction are then shared by every caller that uses Instance.
        /// </summary>
        public static SQLHelper Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (_instance == null)
                        _instance = new SQLHelper();
                }
                // Once set, the instance is never replaced, so it is returned outside the lock.
                return _instance;
            }
        }

        //是否处于事务中
        private bool IsTransation = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SQLHelper()
        {
            // With no name, CreateDatabase uses the default database from configuration; the
            // connection is created closed and needs Open before a transaction can start on it.
            db = DatabaseFactory.CreateDatabase();
            dbConnection = db.CreateConnection();
        }

        /// <summary>
        /// 切换数据连接
        /// </summary>
        /// <param name="strDBName"></param>
        public void InitBroker(string strDBName)
        {
            // Replaces both the database and the connection, closing the old one unless a
            // transaction is using it. Unlike ResumeBroker, this leaves IsTransation as it is.
            if (!IsTransation)
                Close();
            // The new connection starts closed, so Open must be called again before a transaction
            // can begin on it.
            db = DatabaseFactory.CreateDatabase(strDBName);
            dbConnection = db.CreateConnection();
        }

        /// <summary>
        /// 恢复默认数据连接
        /// </summary>
        public void ResumeBroker()
        {
            // While a transaction is active, the old connection is left open rather than closed
            // before it is replaced.
            if (!IsTransation)
                Close();
            db = DatabaseFactory.CreateDatabase();
            dbConnection = db.CreateConnection();
            // Clearing the flag sends later Execute calls down the non-transactional path, even
            // though dbTransation still refers to the earlier transaction.
            IsTransation = false;
        }

        /// <summary>
        /// 返回数据库连接字符串
        /// </summary>
        /// <returns>返回连接字符串</returns>
        public string ConnectState()
        {
            // Despite the method name, this returns the connection string, not the connection
            // state.
            return dbConnection.ConnectionString;
        }

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        public void Open()
        {
            // Rebuilds the connection from db if it has been set to null.
            if (dbConnection == null && db != null)
            {
                dbConnection = db.CreateConnection();
            }
            // Only a Closed connection is opened, so calling Open on an already open connection
            // does nothing.
            if (dbConnection != null && dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public void Close()
        {
            // Any state other than Closed is closed; a connection that is already closed is left
            // alone.
            if (dbConnection != null && dbConnection.State != ConnectionState.Closed)
            {
                dbConnection.Close();
            }
        }

        /// <summary>
        /// 数据库事务开始
        /// </summary>
        public void BeginTransaction()
        {
            // Recreates a missing connection the same way Open does, but does not open it.
            if (dbConnection == null && db != null)
            {
                dbConnection = db.CreateConnection();
            }
            if (dbConnection != null)
            {
                // ADO.NET requires an open connection here, so Open must be called first.
                dbTransation = dbConnection.BeginTransaction();
                IsTransation = true;
            }
        }

        /// <summary>
        /// Unlike the parameterless overload, this does nothing when the connection is null instead
        /// of creating one.
        /// </summary>
        public void BeginTransaction(System.Data.IsolationLevel isolationLevel)
        {
            if (dbConnection != null)
            {
                dbTransation = dbConnection.BeginTransaction(isolationLevel);
                IsTransation = true;
            }
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void RollbackTransaction()
        {
            // With no transaction ever begun this does nothing; otherwise the flag is reset while
            // dbTransation keeps the rolled-back object.
            if (dbTransation != null)
            {
                dbTransation.Rollback();
                IsTransation = false;
            }
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void CommitTransaction()
        {
            if (dbTransation != null)
            {
                // The flag is only reset after Commit returns, so if Commit throws, IsTransation
                // stays true.
                dbTransation.Commit();
                IsTransation = false;
            }
        }

        /// <summary>
        /// Runs plain SQL text with no parameters and returns the result as a DataSet.
        /// </summary>
        public DataSet ExecuteDataSet(string strSQL)
        {
            // All three conditions must hold for the call to join the transaction; if any one
            // fails, the Database overload without a transaction is used.
            if (dbTransation != null && dbTransation.Connection != null && IsTransation)
            {
                return db.ExecuteDataSet(dbTransation, CommandType.Text, strSQL);
            }
            else
                return db.ExecuteDataSet(CommandType.Text, strSQL);
        }

        /// <summary>
        /// 根据参数对象获取数据集
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="paramValues"></param>
        /// <returns></returns>
        public DataSet ExecuteDataSet(string strSQL, DbParameter[] paramValues)
        {
            if (dbTransation != null && dbTransation.Connection != null && IsTransation)
            {
                // PrepareCommand does not set CommandType in this overload, so the command keeps
                // its default type and strSQL is run as given.
                return db.ExecuteDataSet(PrepareCommand(dbConnection.CreateCommand(), strSQL, paramValues), dbTransation);
            }
            else
                return db.ExecuteDataSet(PrepareCommand(dbConnection.CreateCommand(), strSQL, paramValues));
        }

        /// <summary>
        /// 根据参数获取数据集
        /// 
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <param name="sqlType">查询语句类型</param>
        /// <param name="sqlParams">参数名集合</param>
        /// <param name="paramValues">参数值集合</param>
        /// <returns>返回数据集</returns>
        public DataSet ExecuteDataSet(string strSQL, CommandType sqlType, string[] sqlParams, object[] paramValues)
        {

            // Example: strSQL "select * from T where Id=@Id" with type Text, names {"@Id"} and
            // values {5} gives one parameter @Id = 5, because "@Id" is found in the text after
            // index 0.
            if (dbTransation != null && dbTransation.Connection != null && IsTransation)
            {
                return db.ExecuteDataSet(PrepareCommand(dbConnection.CreateCommand(), strSQL, sqlType, sqlParams, paramValues), dbTransation);
            }
            else
                return db.ExecuteDataSet(PrepareCommand(dbConnection.CreateCommand(), strSQL, sqlType, sqlParams, paramValues));
        }

        /// <summary>
        /// 根据执行脚本命令返回影响的行数
        /// 
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="sqlType"></param>
        /// <param name="sqlParams"></param>
        /// <param name="paramValues"></param>
        /// <returns></returns>
        public Int32 ExecuteNonQuery(string strSQL, CommandType sqlType, string[] sqlParams, object[] paramValues)
        {
            // Returns the affected-row count that the Database call reports for the prepared
            // command.
            if (dbTransation != null && dbTransation.Connection != null && IsTransation)
            {
                return db.ExecuteNonQuery(PrepareCommand(dbConnection.CreateCommand(), strSQL, sqlType, sqlParams, paramValues), dbTransation);
            }
            else
                return db.ExecuteNonQuery(PrepareCommand(dbConnection.CreateCommand(), strSQL, sqlType, sqlParams, paramValues));
        }

        /// <summary>
        /// 根据执行脚本命令返回影响的行数
        /// 
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="paramValues"></param>
        /// <returns></returns>
        public Int32 ExecuteNonQuery(string strSQL, DbParameter[] paramValues)
        {

            // The DbParameter objects are added to the new command as they are, so their names and
            // types must already suit the provider.
            if (dbTransation != null && dbTransation.Connection != null && IsTransation)
            {
                return db.ExecuteNonQuery(PrepareCommand(dbConnection.CreateCommand(), strSQL, paramValues), dbTransation);
            }
            else
                return db.ExecuteNonQuery(PrepareCommand(dbConnection.CreateCommand(), strSQL, paramValues));
        }

        /// <summary>
        /// Runs SQL text with no parameters and returns the affected-row count.
        /// </summary>
        public Int32 ExecuteNonQuery(String strSQL)
        {
            if (dbTransation != null && dbTransation.Connection != null && IsTransation)
            {
                return db.ExecuteNonQuery(dbTransation, CommandType.Text, strSQL);
            }
            else
                return db.ExecuteNonQuery(CommandType.Text, strSQL);
        }

        /// <summary>
        /// 无返回值
        /// </summary>
        /// <param name="strProceName"></param>
        /// <param name="paramValues"></param>
        public void ExecuteProceNonQuery(string strProceName, object[] paramValues)
        {
            // Passes the procedure name and the values straight to the Database call, positionally
            // and without names.
            if (dbTransation != null && dbTransation.Connection != null && IsTransation)
            {
                db.ExecuteNonQuery(dbTransation, strProceName, paramValues);
            }
            else
                db.ExecuteNonQuery(strProceName, paramValues);
        }

        /// <summary>
        /// 无返回值
        /// </summary>
        /// <param name="strProceName"></param>
        /// <param name="paramValues"></param>
        public void ExecuteProceNonQuery(string strProceName, DbParameter[] paramValues)
        {
            // Same routing as the object[] overload, with the parameter array passed to the
            // Database call.
            if (dbTransation != null && dbTransation.Connection != null && IsTransation)
            {
                db.ExecuteNonQuery(dbTransation, strProceName, paramValues);
            }
            else
                db.ExecuteNonQuery(strProceName, paramValues);
        }

        /// <summary>
        /// Runs a stored procedure with positional values and returns its results as a DataSet.
        /// </summary>
        public DataSet ExecuteProce(string strProceName, object[] paramValues)
        {
            if (dbTransation != null && dbTransation.Connection != null && IsTransation)
            {
                return db.ExecuteDataSet(dbTransation, strProceName, paramValues);
            }
            else
                return db.ExecuteDataSet(strProceName, paramValues);
        }

        /// <summary>
        /// Same as the object[] overload, but takes a DbParameter array.
        /// </summary>
        public DataSet ExecuteProce(string strProceName, DbParameter[] paramValues)
        {
            if (dbTransation != null && dbTransation.Connection != null && IsTransation)
            {
                return db.ExecuteDataSet(dbTransation, strProceName, paramValues);
            }
            else
                return db.ExecuteDataSet(strProceName, paramValues);
        }

        /// <summary>
        /// 准备SQL执行命令
        /// </summary>
        /// <param name="command">执行命令</param>
        /// <param name="strSQL">脚本</param>
        /// <param name="sqlType">脚本类型</param>
        /// <param name="sqlParams">参数名集合</param>
        /// <param name="paramValues">参数值集合</param>
        /// <returns>返回执行命令</returns>
        private DbCommand PrepareCommand(DbCommand command, string strSQL, CommandType sqlType, string[] sqlParams, object[] paramValues)
        {
            // The length check applies only when names are given. For example, 2 names with 3
            // values throws before the command is changed; with no names, paramValues is ignored.
            if (sqlParams != null && sqlParams.Length != paramValues.Length)
            {
                throw new System.ApplicationException("Param Value not Match");
            }
            // CommandText and CommandType are set before the parameters are added, because the
            // name filter below depends on both.
            command.CommandText = strSQL;
            command.CommandType = sqlType;
            if (sqlParams != null)
            {
                for (int i = 0; i < sqlParams.Length; i++)
                {
                    // A name is bound only if it is non-empty and, for SQL text, occurs in strSQL
                    // after the first character. A name that is missing from the text, or sits at
                    // index 0, is skipped without an error. For a StoredProcedure, strSQL is only
                    // the procedure name, so every name is bound.
                    if (!string.IsNullOrEmpty(sqlParams[i]) && (sqlType == CommandType.StoredProcedure || strSQL.IndexOf(sqlParams[i]) > 0))
                    {
                        // The parameter is created by the command itself, so it matches the
                        // connection's provider. The name is used exactly as given, so its prefix
                        // must already suit that provider; ProcessCommandParames can rewrite
                        // prefixes for a given database type.
                        DbParameter parame = command.CreateParameter();
                        parame.ParameterName = sqlParams[i];
                        parame.Value = paramValues[i];
                        command.Parameters.Add(parame);
                    }
                }

            }

            // The same command object is returned so it can be passed straight into the Database
            // call.
            return command;
        }

        /// <summary>
        /// 准备SQL执行命令
        /// </summary>
        /// <param name="command">执行命令</param>
        /// <param name="strSQL">脚本</param>
        /// <param name="paramValues">参数对象集合</param>
        /// <returns>返回执行命令</returns>
        private DbCommand PrepareCommand(DbCommand command, string strSQL, DbParameter[] paramValues)
        {
            // CommandType is not set here, so the command keeps its default.
            command.CommandText = strSQL;
            if (paramValues != null && paramValues.Length > 0)
            {
                foreach (DbParameter parameter in paramValues)
                {
                    // The caller's parameter objects are added to the command's collection, not
                    // copies of them.
                    command.Parameters.Add(parameter);
                }
            }

            return command;
        }

        /// <summary>
        /// 转换命令参数名前缀
        /// </summary>
        /// <param name="sqlParams"></param>
        /// <param name="strDataType"></param>
        /// <returns></returns>
        private string[] ProcessCommandParames(string[] sqlParams, string strDataType)
        {
            // A null list of names gives null.
            if (sqlParams == null)
            {
                return null;
            }
            else
            {
                // Any exception, such as an empty name (Substring(0, 1) throws) or a null entry,
                // returns the array as far as it was rewritten: earlier entries converted, later
                // ones unchanged.
                try
                {
                    string dataBaseType = strDataType;
                    string param = "";
                    string paramF = "";
                    string paramS = "";
                    // An empty or null type counts as SQLSERVER, and ToUpper makes the type match
                    // case-insensitive.
                    if (string.IsNullOrEmpty(strDataType))
                    {
                        dataBaseType = "SQLSERVER";
                    }
                    switch (dataBaseType.ToUpper())
                    {
                        // OLEDB uses the "?" prefix. For example, "@Id" and ":Id" become "?Id",
                        // "Name" becomes "?Name", and "?Id" is kept.
                        case "OLEDB":
                            for (int i = 0; i < sqlParams.Length; i++)
                            {
                                param = sqlParams[i];
                                paramF = param.Substring(0, 1);
                                paramS = param.Substring(1);
                                // The first character decides the rewrite; names starting with "{"
                                // are left unchanged in every branch.
                                switch (paramF)
                                {
                                    case "@":
                                        sqlParams[i] = "?" + paramS;
                                        break;
                                    case "?":
                                        break;
                                    case "{":
                                        break;
                                    case ":":
                                        sqlParams[i] = "?" + paramS;
                                        break;
                                    default:
                                        sqlParams[i] = "?" + paramF + paramS;
                                        break;
                                }
                            }
                            break;
                        // SQL Server uses "@". For example, "?Id" and ":Id" become "@Id", "Name"
                        // becomes "@Name", and "@Id" is kept.
                        case "SQLSERVER":
                            for (int i = 0; i < sqlParams.Length; i++)
                            {
                                param = sqlParams[i];
                                paramF = param.Substring(0, 1);
                                paramS = param.Substring(1);
                                switch (paramF)
                                {
                                    case "@":
                                        break;
                                    case "?":
                                        sqlParams[i] = "@" + paramS;
                                        break;
                                    case "{":
                                        break;
                                    case ":":
                                        sqlParams[i] = "@" + paramS;
                                        break;
                                    default:
                                        sqlParams[i] = "@" + paramF + paramS;
                                        break;
                                }
                            }
                            break;
                        // DB2 follows the same rules as OLEDB and converts every other prefix to
                        // "?".
                        case "DB2":
                            for (int i = 0; i < sqlParams.Length; i++)
                            {
                                param = sqlParams[i];
                                paramF = param.Substring(0, 1);
                                paramS = param.Substring(1);
                                switch (paramF)
                                {
                                    case "@":
                                        sqlParams[i] = "?" + paramS;
                                        break;
                                    case "?":
                                        break;
                                    case "{":
                                        break;
                                    case ":":
                                        sqlParams[i] = "?" + paramS;
                                        break;
                                    default:
                                        sqlParams[i] = "?" + paramF + paramS;
                                        break;
                                }
                            }
                            break;
                        // Oracle uses ":". For example, "@Id" and "?Id" become ":Id", "Id" becomes
                        // ":Id", and ":Id" is kept.
                        case "ORACLE":
                            for (int i = 0; i < sqlParams.Length; i++)
                            {
                                param = sqlParams[i];
                                paramF = param.Substring(0, 1);
                                paramS = param.Substring(1);
                                switch (paramF)
                                {
                                    case "@":
                                        sqlParams[i] = ":" + paramS;
                                        break;
                                    case "?":
                                        sqlParams[i] = ":" + paramS;
                                        break;
                                    case ":":
                                        break;
                                    case "{":
                                        break;
                                    default:
                                        sqlParams[i] = ":" + paramF + paramS;
                                        break;
                                }
                            }
                            break;
                        // ORA matches ORACLE except that a leading ":" is removed and added back,
                        // which gives the same value.
                        case "ORA":
                            for (int i = 0; i < sqlParams.Length; i++)
                            {
                                param = sqlParams[i];
                                paramF = param.Substring(0, 1);
                                paramS = param.Substring(1);
                                switch (paramF)
                                {
                                    case "@":
                                        sqlParams[i] = ":" + paramS;
                                        break;
                                    case "?":
                                        sqlParams[i] = ":" + paramS;
                                        break;
                                    case ":":
                                        sqlParams[i] = ":" + paramS;
                                        break;
                                    case "{":
                                        break;
                                    default:
                                        sqlParams[i] = ":" + paramF + paramS;
                                        break;
                                }
                            }
                            break;
                        // An unrecognised type leaves every name unchanged.
                        default:
                            break;
                    }
                    // The entries are rewritten in place, so the caller's own array changes and is
                    // also returned.
                    return sqlParams;
                }
                catch (Exception)
                {
                    return sqlParams;
                }
            }
        }
    }
}
