/*
 * Reads and writes rows of the U_TongYong table through Enterprise Library's default configured
 * database, and maps them to Mod_U_TongYong models. Besides ID, the models carry s_id, p_id,
 * SortID, Sitem, SContent, Snote and IsSystem. The class keeps no state: every method builds its
 * own Database, SQL text and command, so the methods can be called in any order. Single-row
 * methods look rows up by ID, Add and Update copy every non-key field from the model, and the two
 * list methods take free WHERE text. GetModel and GetListArray share ReaderBind, so the column
 * lists in the SELECTs must match the reads in ReaderBind.
 */
using System;
using System.Data;
using System.Text;
using EngiNeerManage.Model.Auto;

namespace EngiNeerManage.DAL.Auto
{
	/// <summary>
	/// 数据访问类:U_TongYong
	/// </summary>
	public class Dal_U_TongYong
	{
		public Dal_U_TongYong()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// The default configured database is resolved again on every call, so a configuration
			// change is picked up by the next call without rebuilding this object.
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from U_TongYong where ID=@ID ");
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			
			db.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
			
			int cmdResult;
			object obj = db.ExecuteScalar(dbCommand);
			// A null or DBNull scalar is treated as a count of zero. Any positive count, even 2
			// for duplicated IDs, returns true.
			if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
			{
				cmdResult = 0;
			}
			else
			{
				cmdResult = int.Parse(obj.ToString());
			}
			if (cmdResult == 0)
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
		public void Add(EngiNeerManage.Model.Auto.Mod_U_TongYong model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into U_TongYong(");
			// ID is left out, so the table supplies it. Add returns nothing, and a caller that
			// needs the new ID must look the row up again.
			strSql.Append("s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem)");
			strSql.Append(" values (");
			strSql.Append("@s_id,@p_id,@SortID,@Sitem,@SContent,@Snote,@IsSystem)");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			
			db.AddInParameter(dbCommand, "s_id", DbType.Int32,model.s_id);
			db.AddInParameter(dbCommand, "p_id", DbType.Int32,model.p_id);
			db.AddInParameter(dbCommand, "SortID", DbType.Int32,model.SortID);
			db.AddInParameter(dbCommand, "Sitem", DbType.AnsiString,model.Sitem);
			db.AddInParameter(dbCommand, "SContent", DbType.AnsiString,model.SContent);
			db.AddInParameter(dbCommand, "Snote", DbType.AnsiString,model.Snote);
			// IsSystem is stored as an Int32 parameter rather than a boolean, so the model's
			// integer value is written as given.
			db.AddInParameter(dbCommand, "IsSystem", DbType.Int32,model.IsSystem);
			db.ExecuteNonQuery(dbCommand);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(EngiNeerManage.Model.Auto.Mod_U_TongYong model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update U_TongYong set ");
			strSql.Append("s_id=@s_id,");
			strSql.Append("p_id=@p_id,");
			strSql.Append("SortID=@SortID,");
			strSql.Append("Sitem=@Sitem,");
			strSql.Append("SContent=@SContent,");
			strSql.Append("Snote=@Snote,");
			strSql.Append("IsSystem=@IsSystem");
			strSql.Append(" where ID=@ID ");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			
			// The WHERE uses only ID, so the other seven columns, s_id and p_id included, are all
			// replaced from the model. An ID with no matching row changes nothing and raises no
			// error.
			db.AddInParameter(dbCommand, "ID", DbType.Int32,model.ID);
			db.AddInParameter(dbCommand, "s_id", DbType.Int32,model.s_id);
			db.AddInParameter(dbCommand, "p_id", DbType.Int32,model.p_id);
			db.AddInParameter(dbCommand, "SortID", DbType.Int32,model.SortID);
			db.AddInParameter(dbCommand, "Sitem", DbType.AnsiString,model.Sitem);
			db.AddInParameter(dbCommand, "SContent", DbType.AnsiString,model.SContent);
			db.AddInParameter(dbCommand, "Snote", DbType.AnsiString,model.Snote);
			db.AddInParameter(dbCommand, "IsSystem", DbType.Int32,model.IsSystem);
			db.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from U_TongYong ");
			strSql.Append(" where ID=@ID ");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			
			db.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
			// The returned row count is ignored, so deleting an ID that does not exist returns
			// normally.
			db.ExecuteNonQuery(dbCommand);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EngiNeerManage.Model.Auto.Mod_U_TongYong GetModel(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem from U_TongYong ");
			strSql.Append(" where ID=@ID ");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			
			db.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
			
			using (IDataReader dataReader = db.ExecuteReader(dbCommand))
			{
				// Only the first row is turned into a model. With no match the reader is disposed
				// and null is returned, so callers must check for null before using the result.
				if(dataReader.Read())
				{
					return ReaderBind(dataReader);
				}
			}
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem ");
			strSql.Append(" FROM U_TongYong ");
			// Calling Trim makes a null strWhere throw NullReferenceException. An empty or
			// all-space filter selects the whole table. Other text follows WHERE as written, for
			// example "p_id=5 order by SortID" produces "... FROM U_TongYong  where p_id=5 order
			// by SortID".
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

			return db.ExecuteDataSet(CommandType.Text,strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_TongYong> GetListArray(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem ");
			strSql.Append(" FROM U_TongYong ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_TongYong> li = new System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_TongYong>();
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            
            // The reader is disposed by the using block even if ReaderBind throws partway through.
            // A query with no rows returns the empty list created above.
            using (IDataReader dataReader = db.ExecuteReader(CommandType.Text,strSql.ToString()))
			{
                while(dataReader.Read())
				{
                    li.Add(ReaderBind(dataReader));
				}
				
			}
            return li;
		}
		/// <summary>
		/// 获取数据实体
		/// </summary>
		public EngiNeerManage.Model.Auto.Mod_U_TongYong ReaderBind(IDataReader dataReader)
		{
			EngiNeerManage.Model.Auto.Mod_U_TongYong model = new EngiNeerManage.Model.Auto.Mod_U_TongYong();
			object ojb; 
			// Each integer column is copied only when it is not DBNull, so a NULL s_id, p_id,
			// SortID or IsSystem leaves the model's default value. The (int) unboxing throws
			// InvalidCastException if the column arrives as any type other than Int32.
			ojb = dataReader["ID"];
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
			// Sitem, SContent and Snote use ToString without a null check, so a DBNull value
			// becomes an empty string, and a later Update writes that empty string back instead of
			// NULL.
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
