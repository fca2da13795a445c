/*
 * Reads and writes rows of the U_CommonFangAn table through Enterprise Library's Database object;
 * each method creates the default database from DatabaseFactory and runs one SQL command. The
 * single-row operations (Exists, Update, Delete, GetModel) find the row by its ID key, and they
 * and Add pass every value as a typed parameter. The two list methods build the same eight-column
 * select and append a caller-supplied where clause. GetList returns the rows as a DataSet, while
 * GetListArray maps each row through ReaderBind into Mod_U_CommonFangAn objects. No state is kept
 * between calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.Generic;
using EngiNeerManage.Model.Auto;
namespace EngiNeerManage.DAL.Auto
{
	/// <summary>
	/// 数据访问类:Dal_U_CommonFangAn
	/// </summary>
	public class Dal_U_CommonFangAn
	{
		public Dal_U_CommonFangAn()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			Database database = DatabaseFactory.CreateDatabase();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from U_CommonFangAn");
			strSql.Append(" where ID=@ID ");
			DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
			int result;
			object obj = database.ExecuteScalar(dbCommand);
			// ExecuteScalar can return null or DBNull; both count as zero, so the method reports
			// false instead of failing in int.Parse.
			if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
			{
				result=0;
			}
			else
			{
				result=int.Parse(obj.ToString());
			}
			// Any count above zero gives true, including a count of two or more if an ID appears
			// more than once.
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
		public void Add(Mod_U_CommonFangAn model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into U_CommonFangAn(");
			// ID is not in the column list, so whatever model.ID holds is not written by this
			// insert.
			strSql.Append("s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem)");
			strSql.Append(" values (");
			strSql.Append("@s_id,@p_id,@SortID,@Sitem,@SContent,@Snote,@IsSystem)");
			Database database = DatabaseFactory.CreateDatabase();
			DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand, "s_id", DbType.Int32,model.s_id);
			database.AddInParameter(dbCommand, "p_id", DbType.Int32,model.p_id);
			database.AddInParameter(dbCommand, "SortID", DbType.Int32,model.SortID);
			// The three text columns are sent as AnsiString, which is non-Unicode character data.
			database.AddInParameter(dbCommand, "Sitem", DbType.AnsiString,model.Sitem);
			database.AddInParameter(dbCommand, "SContent", DbType.AnsiString,model.SContent);
			database.AddInParameter(dbCommand, "Snote", DbType.AnsiString,model.Snote);
			database.AddInParameter(dbCommand, "IsSystem", DbType.Int32,model.IsSystem);
			// The affected-row count is discarded, so the caller gets no result from this call.
			database.ExecuteNonQuery(dbCommand);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Mod_U_CommonFangAn model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update U_CommonFangAn set ");
			strSql.Append("s_id=@s_id,");
			strSql.Append("p_id=@p_id,");
			strSql.Append("SortID=@SortID,");
			strSql.Append("Sitem=@Sitem,");
			strSql.Append("SContent=@SContent,");
			strSql.Append("Snote=@Snote,");
			strSql.Append("IsSystem=@IsSystem");
			// Every column except ID is overwritten from the model, so unset model fields replace
			// the stored values. If no row has model.ID, nothing changes and no error is raised.
			strSql.Append(" where ID=@ID ");
			Database database = DatabaseFactory.CreateDatabase();
			DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand, "ID", DbType.Int32,model.ID);
			database.AddInParameter(dbCommand, "s_id", DbType.Int32,model.s_id);
			database.AddInParameter(dbCommand, "p_id", DbType.Int32,model.p_id);
			database.AddInParameter(dbCommand, "SortID", DbType.Int32,model.SortID);
			database.AddInParameter(dbCommand, "Sitem", DbType.AnsiString,model.Sitem);
			database.AddInParameter(dbCommand, "SContent", DbType.AnsiString,model.SContent);
			database.AddInParameter(dbCommand, "Snote", DbType.AnsiString,model.Snote);
			database.AddInParameter(dbCommand, "IsSystem", DbType.Int32,model.IsSystem);
			database.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from U_CommonFangAn ");
			strSql.Append(" where ID=@ID ");
			Database database = DatabaseFactory.CreateDatabase();
			DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
			// Deleting an ID that does not exist affects zero rows and raises no error.
			database.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Mod_U_CommonFangAn GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem from U_CommonFangAn ");
			strSql.Append(" where ID=@ID ");
			Database database = DatabaseFactory.CreateDatabase();
			DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
			Mod_U_CommonFangAn model=null;
			using (IDataReader dataReader=database.ExecuteReader(dbCommand))
			{
				// Only the first row is read. When ID matches nothing, model stays null and null
				// is returned.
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
			strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem ");
			strSql.Append(" FROM U_CommonFangAn ");
			// strWhere is appended after " where " exactly as given, with no parameters. An empty
			// or all-whitespace string means no filter, and a null strWhere throws at Trim.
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
		public List<Mod_U_CommonFangAn> GetListArray(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem ");
			strSql.Append(" FROM U_CommonFangAn ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            List<Mod_U_CommonFangAn> modList = new List<Mod_U_CommonFangAn>();
			Database database = DatabaseFactory.CreateDatabase();
            // The reader is consumed inside using, so it is closed before the list is returned.
            // With no matching rows the result is an empty list, not null.
            using (IDataReader dataReader = database.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
				while(dataReader.Read())
				{
					modList.Add(ReaderBind(dataReader));
				}
			}
			return  modList;
		}


		/// <summary>
		/// 对象实体绑定数据
		/// </summary>
		public Mod_U_CommonFangAn ReaderBind(IDataReader dataReader)
		{
			// Expects the reader to expose all eight columns that GetModel and GetListArray
			// select.
			Mod_U_CommonFangAn model=new Mod_U_CommonFangAn();
			object ojb; 
			ojb = dataReader["ID"];
			// Integer columns are copied only when they are not DBNull, so a NULL leaves the
			// model's default value. The (int) cast needs a 32-bit integer column, otherwise it
			// throws InvalidCastException.
			if(ojb != null && ojb != DBNull.Value)
			{
				model.ID=(int)ojb;
			}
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
			// Text columns skip the DBNull check because DBNull.ToString() gives an empty string,
			// so a NULL is stored in the model as "" rather than null.
			model.Sitem=dataReader["Sitem"].ToString();
			model.SContent=dataReader["SContent"].ToString();
			model.Snote=dataReader["Snote"].ToString();
			ojb = dataReader["IsSystem"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.IsSystem=(int)ojb;
			}
			return model;
		}

		#endregion  BasicMethod
	}
}
