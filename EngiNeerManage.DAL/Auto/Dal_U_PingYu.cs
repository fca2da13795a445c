/*
 * Reads and writes rows of the U_PingYu table and maps them to Mod_U_PingYu objects. The table
 * holds an integer ID, the integer columns s_id, p_id, SortID and IsSystem, and the text columns
 * Sitem, SContent and SNote. Each method asks DatabaseFactory for the default configured Database,
 * runs a single command and keeps no state between calls. Single-row and list reads share
 * ReaderBind to build each object, so the select lists and ReaderBind must name the same columns.
 * Add1 in the extension region sends the same insert as Add.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text;
using System.Data.Common;
using System.Collections.Generic;
using EngiNeerManage.Model.Auto;
namespace EngiNeerManage.DAL.Auto
{
	/// <summary>
	/// 数据访问类:U_PingYu
	/// </summary>
	public class Dal_U_PingYu
	{
		public Dal_U_PingYu()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// Converts the count of rows with this ID into a bool. A null or DBNull scalar, or a
			// count of 0, gives false; a count of 1 or more gives true.
			Database database = DatabaseFactory.CreateDatabase();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from U_PingYu where ID=@ID ");
			DbCommand dbCommand=database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand,"ID", DbType.Int32,ID);
			int result=0;
			object obj=database.ExecuteScalar(dbCommand);
			if ((Object.Equals(obj,null)) || (Object.Equals(obj,System.DBNull.Value)))
			{
				result=0;
			}
			else
			{
				result=int.Parse(obj.ToString());
			}
			if (result == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(EngiNeerManage.Model.Auto. Mod_U_PingYu model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into U_PingYu(");
			strSql.Append("s_id,p_id,SortID,Sitem,SContent,SNote,IsSystem)");
			strSql.Append(" values (");
			strSql.Append("@s_id,@p_id,@SortID,@Sitem,@SContent,@SNote,@IsSystem)");
			Database database=DatabaseFactory.CreateDatabase();
			DbCommand dbCommand=database.GetSqlStringCommand(strSql.ToString());
			// Seven columns are inserted from the model. model.ID is not sent and nothing is
			// returned, so the new row's ID is not reported back to the caller.
			database.AddInParameter(dbCommand,"s_id", DbType.Int32,model.s_id);
			database.AddInParameter(dbCommand,"p_id", DbType.Int32,model.p_id);
			database.AddInParameter(dbCommand,"SortID", DbType.Int32,model.SortID);
			database.AddInParameter(dbCommand,"Sitem", DbType.AnsiString,model.Sitem);
			database.AddInParameter(dbCommand,"SContent", DbType.AnsiString,model.SContent);
			database.AddInParameter(dbCommand,"SNote", DbType.AnsiString,model.SNote);
			database.AddInParameter(dbCommand,"IsSystem", DbType.Int32,model.IsSystem);
			database.ExecuteNonQuery(dbCommand);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(EngiNeerManage.Model.Auto. Mod_U_PingYu model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update U_PingYu set ");
			strSql.Append("s_id=@s_id,");
			strSql.Append("p_id=@p_id,");
			strSql.Append("SortID=@SortID,");
			strSql.Append("Sitem=@Sitem,");
			strSql.Append("SContent=@SContent,");
			strSql.Append("SNote=@SNote,");
			strSql.Append("IsSystem=@IsSystem");
			strSql.Append(" where ID=@ID ");
			Database database=DatabaseFactory.CreateDatabase();
			DbCommand dbCommand=database.GetSqlStringCommand(strSql.ToString());
			// All seven data columns are overwritten for the row whose ID equals model.ID. A model
			// loaded with GetModel and partly edited therefore keeps its other stored values,
			// while a freshly built model writes its own initial values over them.
			database.AddInParameter(dbCommand,"ID", DbType.Int32,model.ID);
			database.AddInParameter(dbCommand,"s_id", DbType.Int32,model.s_id);
			database.AddInParameter(dbCommand,"p_id", DbType.Int32,model.p_id);
			database.AddInParameter(dbCommand,"SortID", DbType.Int32,model.SortID);
			database.AddInParameter(dbCommand,"Sitem", DbType.AnsiString,model.Sitem);
			database.AddInParameter(dbCommand,"SContent", DbType.AnsiString,model.SContent);
			database.AddInParameter(dbCommand,"SNote", DbType.AnsiString,model.SNote);
			database.AddInParameter(dbCommand,"IsSystem", DbType.Int32,model.IsSystem);
			database.ExecuteNonQuery(dbCommand);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from U_PingYu ");
			strSql.Append(" where ID=@ID ");
			Database database=DatabaseFactory.CreateDatabase();
			DbCommand dbCommand=database.GetSqlStringCommand(strSql.ToString());
			// Removes the row with this ID; an ID with no row deletes nothing and raises no error.
			database.AddInParameter(dbCommand,"ID", DbType.Int32,ID);
			database.ExecuteNonQuery(dbCommand);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EngiNeerManage.Model.Auto. Mod_U_PingYu GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,SNote,IsSystem from U_PingYu ");
			strSql.Append(" where ID=@ID ");
			Database database=DatabaseFactory.CreateDatabase();
			DbCommand dbCommand=database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand,"ID", DbType.Int32,ID);
			// Remains null when no row matches, so the caller must handle a null result; only the
			// first row read is bound.
			EngiNeerManage.Model.Auto. Mod_U_PingYu model=null;
			using (IDataReader dataReader=database.ExecuteReader(dbCommand))
			{
				if(dataReader.Read())
				{
					 model=ReaderBind(dataReader);
					
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,SNote,IsSystem ");
            strSql.Append(" FROM U_PingYu ");
			// strWhere must not be null, because Trim is called on it. Blank text returns all
			// rows; otherwise it is appended verbatim, so passing p_id=3 runs the select ending in
			// where p_id=3.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            Database database = DatabaseFactory.CreateDatabase();
			return database.ExecuteDataSet(CommandType.Text,strSql.ToString());
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<EngiNeerManage.Model.Auto. Mod_U_PingYu> GetListArray(string strWhere)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,SNote,IsSystem ");
			strSql.Append(" FROM U_PingYu ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			List<EngiNeerManage.Model.Auto. Mod_U_PingYu> list = new List<EngiNeerManage.Model.Auto. Mod_U_PingYu>();
			Database database=DatabaseFactory.CreateDatabase();
			// The using block disposes the reader even if ReaderBind throws partway through the
			// loop.
			using (IDataReader dataReader=database.ExecuteReader(CommandType.Text,strSql.ToString()))
			{
				while(dataReader.Read())
				{
					list.Add(ReaderBind(dataReader));
				}
			}
			return list;
		}

		/// <summary>
		/// 向数据集写入一条数据
		/// </summary>
		public  EngiNeerManage.Model.Auto. Mod_U_PingYu ReaderBind(IDataReader dataReader)
		{
			EngiNeerManage.Model.Auto. Mod_U_PingYu model=new EngiNeerManage.Model.Auto. Mod_U_PingYu();
			object ojb; 
			ojb = dataReader["ID"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.ID=(int)ojb;
			}
			// The four nullable integer columns share one pattern. A NULL skips the assignment and
			// keeps the model's initial value; a non-NULL value must be boxed as a 32-bit integer,
			// or the (int) unboxing throws.
			ojb = dataReader["s_id"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.s_id=(int)ojb;
			}
			ojb = dataReader["p_id"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.p_id=(int)ojb;
			}
			ojb = dataReader["SortID"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.SortID=(int)ojb;
			}
			// The text columns get no DBNull check, so a NULL is converted by ToString instead of
			// being skipped.
			model.Sitem=dataReader["Sitem"].ToString();
			model.SContent=dataReader["SContent"].ToString();
			model.SNote=dataReader["SNote"].ToString();
			// IsSystem follows the same NULL-skipping rule as the other integers. Lookups are by
			// column name, so its place in the select list does not matter.
			ojb = dataReader["IsSystem"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.IsSystem=(int)ojb;
			}
			return model;
		}

		#endregion  BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add1(EngiNeerManage.Model.Auto.Mod_U_PingYu model)
        {
            // Builds the same insert statement and the same seven parameters as Add, so the two
            // must be changed together to keep their inserts alike.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into U_PingYu(");
            strSql.Append("s_id,p_id,SortID,Sitem,SContent,SNote,IsSystem)");
            strSql.Append(" values (");
            strSql.Append("@s_id,@p_id,@SortID,@Sitem,@SContent,@SNote,@IsSystem)");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "s_id", DbType.Int32, model.s_id);
            database.AddInParameter(dbCommand, "p_id", DbType.Int32, model.p_id);
            database.AddInParameter(dbCommand, "SortID", DbType.Int32, model.SortID);
            database.AddInParameter(dbCommand, "Sitem", DbType.AnsiString, model.Sitem);
            database.AddInParameter(dbCommand, "SContent", DbType.AnsiString, model.SContent);
            database.AddInParameter(dbCommand, "SNote", DbType.AnsiString, model.SNote);
            database.AddInParameter(dbCommand, "IsSystem", DbType.Int32, model.IsSystem);
            database.ExecuteNonQuery(dbCommand);
        }
        #endregion  ExtensionMethod
    }
} 
