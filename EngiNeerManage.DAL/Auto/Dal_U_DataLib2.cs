/*
 * Manages rows of U_DataLib2 through the Mod_U_DataLib model. It has fewer operations than the
 * sibling classes, with no existence check, no single-row read and no reader binding. Inserts,
 * updates and deletes bind their values as parameters. GetList returns every column through select
 * * with an optional raw filter, and GetMaxID reads the highest ID as text. Every method opens the
 * default configured database itself, so calls share no state.
 */
using System;
using System.Data;
namespace EngiNeerManage.DAL.Auto
{
	/// <summary>
	/// 数据访问类:Dal_U_DataLib2
	/// </summary>
	public class Dal_U_DataLib2
	{
		public Dal_U_DataLib2()
		{}

        /// <summary>
        /// Returns the highest ID as a string, such as "42". On an empty table MAX yields NULL and
        /// the returned text is not a number, so callers that parse it must allow for that.
        /// </summary>
        public string GetMaxID()
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            return db.ExecuteScalar(CommandType.Text, "select  MAX(ID) from U_DataLib2").ToString();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(EngiNeerManage.Model.Auto.Mod_U_DataLib model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("insert into U_DataLib2(");
            // All five inserted columns are bound as AnsiString text, including PNote and PType.
            // ID is left to the table.
            strSql.Append("PNote,PType,PContent1,PContent2,PExplan)");
            strSql.Append(" values (");
            strSql.Append("@PNote,@PType,@PContent1,@PContent2,@PExplan) ");

            Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
            db.AddInParameter(dbCommand, "PNote", System.Data.DbType.AnsiString, model.PNote);
            db.AddInParameter(dbCommand, "PType", System.Data.DbType.AnsiString, model.PType);
            // The model's PContent member fills the PContent1 column.
            db.AddInParameter(dbCommand, "PContent1", System.Data.DbType.AnsiString, model.PContent);
            db.AddInParameter(dbCommand, "PContent2", System.Data.DbType.AnsiString, model.PContent2);
            db.AddInParameter(dbCommand, "PExplan", System.Data.DbType.AnsiString, model.PExplan);
            db.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(EngiNeerManage.Model.Auto.Mod_U_DataLib model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("update U_DataLib2 set ");
            // Only PContent1, PContent2 and PExplan change; PNote and PType keep the values they
            // were given at insert.
            strSql.Append("PContent1=@PContent1, ");
            strSql.Append("PContent2=@PContent2, ");
            strSql.Append("PExplan=@PExplan ");
            strSql.Append("where ID=@ID ");

            Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
            db.AddInParameter(dbCommand, "PContent1", System.Data.DbType.AnsiString, model.PContent);
            db.AddInParameter(dbCommand, "PContent2", System.Data.DbType.AnsiString, model.PContent2);
            db.AddInParameter(dbCommand, "PExplan", System.Data.DbType.AnsiString, model.PExplan);
            db.AddInParameter(dbCommand, "ID", System.Data.DbType.Int32, model.ID);
            // An ID with no row leaves the table unchanged and raises no error.
            db.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("delete from U_DataLib2 ");
            strSql.Append(" where ID=@ID ");
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
            db.AddInParameter(dbCommand, "ID", System.Data.DbType.Int32, ID);

            db.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void DeleteByPNote(string pnote)
        {

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("delete from U_DataLib2 ");
            // Removes every row whose PNote equals the given text, which may be several rows or
            // none.
            strSql.Append(" where PNote=@pnote ");
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
            db.AddInParameter(dbCommand, "PNote", System.Data.DbType.AnsiString, pnote);

            db.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // select * returns whatever columns the table defines, in table order, so callers
            // should read fields by name.
            strSql.Append("select * ");
            strSql.Append(" FROM U_DataLib2 ");
            // strWhere goes in verbatim after " where ". Blank text returns every row, and null
            // throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            return db.ExecuteDataSet(CommandType.Text, strSql.ToString());
        }

	}
}
