/*
 * Reads and writes rows of U_FangAn, mapping them to Mod_U_FangAn models with seven data columns.
 * Snote comes before IsSystem in every column list. Each method creates the default configured
 * database through DatabaseFactory and runs a single command, so the class keeps no state.
 * Lookups, updates and deletes key on a bound ID, and the two list methods take a raw WHERE
 * fragment. GetModel and GetListArray convert rows with ReaderBind.
 */
using System;
using System.Data;
namespace EngiNeerManage.DAL.Auto
{
	/// <summary>
	/// 数据访问类:Dal_U_FangAn
	/// </summary>
	public class Dal_U_FangAn
	{
		public Dal_U_FangAn()
		{}
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select count(1) from U_FangAn where ID=@ID ");
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			db.AddInParameter(dbCommand,"ID", System.Data.DbType.Int32,ID);

			object obj = db.ExecuteScalar(dbCommand);
			int cmdresult;
			// A null or DBNull scalar counts as zero matches.
			if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
			{
				cmdresult = 0;
			}
			else
			{
				cmdresult = int.Parse(obj.ToString());
			}
			// Any positive count returns true; for example, a count of 1 for ID 7 makes Exists(7)
			// true.
			if (cmdresult == 0)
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
		public void Add(EngiNeerManage.Model.Auto.Mod_U_FangAn model)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("insert into U_FangAn(");
            // ID is not inserted, so the table provides it, and the model's ID is neither used nor
            // refreshed.
            strSql.Append("s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem)");
            strSql.Append(" values (");
			strSql.Append("@s_id,@p_id,@SortID,@Sitem,@SContent,@Snote,@IsSystem)");

			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			db.AddInParameter(dbCommand, "s_id", System.Data.DbType.Int32, model.s_id);
			db.AddInParameter(dbCommand, "p_id", System.Data.DbType.Int32, model.p_id);
			db.AddInParameter(dbCommand, "SortID", System.Data.DbType.Int32, model.SortID);
			// Sitem, SContent and Snote are sent as non-Unicode AnsiString text.
			db.AddInParameter(dbCommand, "Sitem", System.Data.DbType.AnsiString, model.Sitem);
			db.AddInParameter(dbCommand, "SContent", System.Data.DbType.AnsiString, model.SContent);
			db.AddInParameter(dbCommand, "Snote", System.Data.DbType.AnsiString, model.Snote);
			db.AddInParameter(dbCommand, "IsSystem", System.Data.DbType.Int32, model.IsSystem);
			db.ExecuteNonQuery(dbCommand);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(EngiNeerManage.Model.Auto.Mod_U_FangAn model)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("update U_FangAn set ");
			strSql.Append("s_id=@s_id,");
			strSql.Append("p_id=@p_id,");
			strSql.Append("SortID=@SortID,");
			strSql.Append("Sitem=@Sitem,");
			strSql.Append("SContent=@SContent,");
			strSql.Append("Snote=@Snote,");
			// Every data column is replaced from the model, so unset model fields overwrite stored
			// values.
			strSql.Append("IsSystem=@IsSystem");
			strSql.Append(" where ID=@ID ");

			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			db.AddInParameter(dbCommand, "ID", System.Data.DbType.Int32, model.ID);
			db.AddInParameter(dbCommand, "s_id", System.Data.DbType.Int32, model.s_id);
			db.AddInParameter(dbCommand, "p_id", System.Data.DbType.Int32, model.p_id);
			db.AddInParameter(dbCommand, "SortID", System.Data.DbType.Int32, model.SortID);
			db.AddInParameter(dbCommand, "Sitem", System.Data.DbType.AnsiString, model.Sitem);
			db.AddInParameter(dbCommand, "SContent", System.Data.DbType.AnsiString, model.SContent);
			db.AddInParameter(dbCommand, "Snote", System.Data.DbType.AnsiString, model.Snote);
			db.AddInParameter(dbCommand, "IsSystem", System.Data.DbType.Int32, model.IsSystem);
			// The discarded row count means an ID with no row is updated silently with no effect.
			db.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("delete from U_FangAn ");
			strSql.Append(" where ID=@ID ");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			db.AddInParameter(dbCommand,"ID", System.Data.DbType.Int32,ID);

			// No error is raised when the ID has no row.
			db.ExecuteNonQuery(dbCommand);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EngiNeerManage.Model.Auto.Mod_U_FangAn GetModel(int ID)
		{
			
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem from U_FangAn ");
			strSql.Append(" where ID=@ID ");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			db.AddInParameter(dbCommand,"ID", System.Data.DbType.Int32,ID);

			// Returned as null when no row matches; only the first row would be bound if the ID
			// were repeated.
			EngiNeerManage.Model.Auto.Mod_U_FangAn model=null;
			using (IDataReader dataReader = db.ExecuteReader(dbCommand))
			{
				if(dataReader.Read())
				{
					model = ReaderBind(dataReader);
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem ");
			strSql.Append(" FROM U_FangAn ");
			// strWhere is appended unchanged after " where ", so it must be a valid condition on
			// U_FangAn columns. Whitespace-only text returns all rows, and null throws on Trim.
			// For example, "IsSystem=1" keeps only rows where that column is 1.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			return db.ExecuteDataSet(CommandType.Text, strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_FangAn> GetListArray(string strWhere)
		{
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select ID,s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem ");
			strSql.Append(" FROM U_FangAn ");
			// The same filter handling as GetList: blank means no filter, and other text is used
			// as written.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            // An empty list, not null, is returned when no rows match.
            System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_FangAn> list = new System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_FangAn>();
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			using (IDataReader dataReader = db.ExecuteReader(CommandType.Text, strSql.ToString()))
			{
				while(dataReader.Read())
				{
					list.Add(ReaderBind(dataReader));
				}
			}
			return list;
		}

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public EngiNeerManage.Model.Auto.Mod_U_FangAn ReaderBind(IDataReader dataReader)
		{
            EngiNeerManage.Model.Auto.Mod_U_FangAn model = new EngiNeerManage.Model.Auto.Mod_U_FangAn();
			object ojb; 
			// Integer columns are copied only when not NULL, else the model default stays. The
			// (int) unboxing cast throws InvalidCastException unless the column holds a 32-bit
			// integer.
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
			// Text columns use ToString, so NULL becomes an empty string.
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
