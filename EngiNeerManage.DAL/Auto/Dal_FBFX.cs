/*
 * Reads and writes rows of the FBFX table, in which each row points to its parent through PID and
 * carries a sibling order ORD, a Code, a Name and several integer columns. Every method gets the
 * configured default database from the Enterprise Library factory, builds one parameterised
 * command, runs it and returns, so the class keeps no state and its methods may be called in any
 * order. The scalar helpers return the highest ZID, ORD or ID, the Code of the last child, or
 * child counts. The two inserts take ID and ZID from the model rather than letting the database
 * assign them.
 */
using System;
using System.Data;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using EngiNeerManage.Model.Auto;

namespace EngiNeerManage.DAL.Auto
{
    /// <summary>
    /// 数据访问类:Dal_FBFX
    /// </summary>
    public class Dal_FBFX
    {
        public Dal_FBFX()
        { }
        #region BasicMethod

        /// <summary>
        /// Returns the Code of the row whose ID equals pID as a boxed scalar. ExecuteScalar yields
        /// null when no row matches and DBNull when that row's Code is NULL, so callers must test
        /// for both before converting.
        /// </summary>
        public object GetAboveCode(int pID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Code from FBFX where ID=@pID");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "pID", DbType.Int32, pID);
            return database.ExecuteScalar(dbCommand);
        }
        /// <summary>
        /// Counts the direct children of pID, meaning rows whose PID equals it. A parent with no
        /// children gives 0, not null, because COUNT always returns one row.
        /// </summary>
        public object CountPID(int pID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Count(*) from FBFX where PID=@pID");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "PID", DbType.Int32, pID);
            return database.ExecuteScalar(dbCommand);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(EngiNeerManage.Model.Auto.Mod_FBFX model)
        {
            // Inserts one row with all nine columns taken from the model, including ID and ZID.
            // Whether those key values are unique depends entirely on what the caller passes.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into FBFX(");
            strSql.Append("ZID,ID,PID,ORD,Code,Name,JYPSL,FXSL,sele)");
            strSql.Append(" values (");
            strSql.Append("@ZID,@ID,@PID,@ORD,@Code,@Name,@JYPSL,@FXSL,@sele)");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ZID", DbType.Int32, model.ZID);
            database.AddInParameter(dbCommand, "ID", DbType.Int32, model.ID);
            database.AddInParameter(dbCommand, "PID", DbType.Int32, model.PID);
            database.AddInParameter(dbCommand, "ORD", DbType.Int32, model.ORD);
            database.AddInParameter(dbCommand, "Code", DbType.AnsiString, model.Code);
            database.AddInParameter(dbCommand, "Name", DbType.AnsiString, model.Name);
            database.AddInParameter(dbCommand, "JYPSL", DbType.Int32, model.JYPSL);
            database.AddInParameter(dbCommand, "FXSL", DbType.Int32, model.FXSL);
            database.AddInParameter(dbCommand, "sele", DbType.Int32, model.sele);
            database.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// Runs the same insert as Add, then reads the ID parameter back. ID was added as an input
        /// parameter, so the value returned is the model.ID that was sent: a model with ID 57
        /// returns 57, not a value generated by the database.
        /// </summary>
        public int AddReturnId(EngiNeerManage.Model.Auto.Mod_FBFX model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into FBFX(");
            strSql.Append("ZID,ID,PID,ORD,Code,Name,JYPSL,FXSL,sele)");
            strSql.Append(" values (");
            strSql.Append("@ZID,@ID,@PID,@ORD,@Code,@Name,@JYPSL,@FXSL,@sele)");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ZID", DbType.Int32, model.ZID);
            database.AddInParameter(dbCommand, "ID", DbType.Int32, model.ID);
            database.AddInParameter(dbCommand, "PID", DbType.Int32, model.PID);
            database.AddInParameter(dbCommand, "ORD", DbType.Int32, model.ORD);
            database.AddInParameter(dbCommand, "Code", DbType.AnsiString, model.Code);
            database.AddInParameter(dbCommand, "Name", DbType.AnsiString, model.Name);
            database.AddInParameter(dbCommand, "JYPSL", DbType.Int32, model.JYPSL);
            database.AddInParameter(dbCommand, "FXSL", DbType.Int32, model.FXSL);
            database.AddInParameter(dbCommand, "sele", DbType.Int32, model.sele);
            database.ExecuteNonQuery(dbCommand);
            return Convert.ToInt32(database.GetParameterValue(dbCommand, "ID"));
        }
        /// <summary>
        /// Deletes every row whose Code equals the argument. This statement touches only rows with
        /// a matching Code; rows that name it as their parent are handled separately, by DeletePID.
        /// </summary>
        public void Delete(string Code)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from FBFX ");
            strSql.Append(" where Code=@Code ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "Code", DbType.AnsiString, Code);
            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Removes all direct children of one parent, meaning rows whose PID matches. The parent is
        /// bound as an ANSI string, and the statement does not reach grandchildren.
        /// </summary>
        public void DeletePID(string Pid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from FBFX ");
            strSql.Append(" where PID=@PID ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "PID", DbType.AnsiString, Pid);
            database.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// Returns the largest ZID in the whole table, not per parent, by sorting descending and
        /// taking the top row. An empty table gives null.
        /// </summary>
        public object GetLastZID()
        {
            Database database = DatabaseFactory.CreateDatabase();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 ZID from FBFX order by ZID desc");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            return database.ExecuteScalar(dbCommand);
        }
        /// <summary>
        /// Returns the highest ORD among the children of PID. For children with ORD 1, 2 and 5 it
        /// returns 5; with no children it returns null.
        /// </summary>
        public object GetLastORD(int PID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 ORD from FBFX where PID=@PID order by ORD desc");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "PID", DbType.Int32, PID);
            return database.ExecuteScalar(dbCommand);
        }
        /// <summary>
        /// Takes the child of PID with the largest ID and returns that ID as text. Convert.ToString
        /// turns a missing row (null) into an empty string, so test for "" rather than for null.
        /// </summary>
        public string GetLastID(int PID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 ID from FBFX where PID=@PID order by ID desc");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "PID", DbType.Int32, PID);
            return Convert.ToString(database.ExecuteScalar(dbCommand));
        }
        /// <summary>
        /// Returns the Code of the child with the highest ORD, which need not be the greatest Code.
        /// For children (ORD 1, Code "0102") and (ORD 2, Code "0101") it returns "0101". It returns
        /// an empty string when PID has no children.
        /// </summary>
        public string GetLastCode(int PID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 Code from FBFX where PID=@PID order by ORD desc");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "PID", DbType.Int32, PID);
            return Convert.ToString(database.ExecuteScalar(dbCommand));
        }
        /// <summary>
        /// Sets Name on every row whose Code matches. Code is bound as an integer here, whereas
        /// Delete binds it as text.
        /// </summary>
        public void Update(string Name, int Code)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update FBFX set ");
            strSql.Append("Name=@Name where Code=@Code");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "Name", DbType.AnsiString, Name);
            database.AddInParameter(dbCommand, "Code", DbType.Int32, Code);
            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// The value passed as Code is compared against PID, so this returns the number of children
        /// of that row as text; for example, "3" for a parent with three children. COUNT always
        /// produces a row, so ToString never runs on null.
        /// </summary>
        public string GetCountNextCode(int Code)
        {
            Database database = DatabaseFactory.CreateDatabase();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Count(*) from FBFX where PID=@Code");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "Code", DbType.Int32, Code);
            return database.ExecuteScalar(dbCommand).ToString();
        }
        #endregion  BasicMethod
    }
}
