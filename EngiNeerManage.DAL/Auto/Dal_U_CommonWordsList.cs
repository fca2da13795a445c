/*
 * Stores and fetches rows of U_CommonWordsList, whose data columns are an integer PNote and two
 * text fields, ContentOne and ContentTwo. Rows are converted to and from Mod_U_CommonWordsList.
 * Each call opens the default configured database through DatabaseFactory and runs one statement,
 * so there is no shared state and no required call order. The single-row operations bind ID as a
 * parameter, while the list queries take a raw WHERE fragment. GetModel and GetListArray share
 * ReaderBind for row conversion.
 */
using System;
using System.Data;
namespace EngiNeerManage.DAL.Auto
{
	/// <summary>
	/// 数据访问类:Dal_U_CommonWordsList
	/// </summary>
	public class Dal_U_CommonWordsList
	{
		public Dal_U_CommonWordsList()
		{}
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select count(1) from U_CommonWordsList where ID=@ID ");
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			db.AddInParameter(dbCommand,"ID", System.Data.DbType.Int32,ID);

			object obj = db.ExecuteScalar(dbCommand);
			int cmdresult;
			// A missing scalar or a DBNull scalar is treated as a count of zero.
			if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
			{
				cmdresult = 0;
			}
			else
			{
				cmdresult = int.Parse(obj.ToString());
			}
			// Any count above zero means the ID exists.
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
		public void Add(EngiNeerManage.Model.Auto.Mod_U_CommonWordsList model)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("insert into U_CommonWordsList(");
            // ID is left out of the insert, so the table supplies it; model.ID is neither sent nor
            // updated afterwards.
            strSql.Append("PNote,ContentOne,ContentTwo)");
            strSql.Append(" values (");
			strSql.Append("@PNote,@ContentOne,@ContentTwo)");

			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			// PNote is bound as Int32, which matches the int cast in ReaderBind.
			db.AddInParameter(dbCommand, "PNote", System.Data.DbType.Int32, model.PNote);
			db.AddInParameter(dbCommand, "ContentOne", System.Data.DbType.AnsiString, model.ContentOne);
			db.AddInParameter(dbCommand, "ContentTwo", System.Data.DbType.AnsiString, model.ContentTwo);
			db.ExecuteNonQuery(dbCommand);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(EngiNeerManage.Model.Auto.Mod_U_CommonWordsList model)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("update U_CommonWordsList set ");
			strSql.Append("PNote=@PNote,");
			strSql.Append("ContentOne=@ContentOne,");
			strSql.Append("ContentTwo=@ContentTwo");
			// All three data columns are replaced, including any the caller left at their
			// defaults.
			strSql.Append(" where ID=@ID ");

			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			db.AddInParameter(dbCommand, "ID", System.Data.DbType.Int32, model.ID);
			db.AddInParameter(dbCommand, "PNote", System.Data.DbType.Int32, model.PNote);
			db.AddInParameter(dbCommand, "ContentOne", System.Data.DbType.AnsiString, model.ContentOne);
			db.AddInParameter(dbCommand, "ContentTwo", System.Data.DbType.AnsiString, model.ContentTwo);
			// If no row has model.ID, the update affects nothing, and the discarded row count
			// hides this.
			db.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("delete from U_CommonWordsList ");
			strSql.Append(" where ID=@ID ");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			db.AddInParameter(dbCommand,"ID", System.Data.DbType.Int32,ID);

			// Deleting an ID that has no row does nothing.
			db.ExecuteNonQuery(dbCommand);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EngiNeerManage.Model.Auto.Mod_U_CommonWordsList GetModel(int ID)
		{
			
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select ID,PNote,ContentOne,ContentTwo from U_CommonWordsList ");
			strSql.Append(" where ID=@ID ");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			db.AddInParameter(dbCommand,"ID", System.Data.DbType.Int32,ID);

			// model stays null when no row matches; if the ID matched several rows, only the first
			// is bound.
			EngiNeerManage.Model.Auto.Mod_U_CommonWordsList model=null;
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
			strSql.Append("select ID,PNote,ContentOne,ContentTwo ");
			strSql.Append(" FROM U_CommonWordsList ");
			// strWhere is added verbatim after " where ", so it must be a complete condition.
			// Whitespace-only text selects all rows, and null throws on Trim. For example,
			// "PNote=2" filters on that integer column.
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
		public System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_CommonWordsList> GetListArray(string strWhere)
		{
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select ID,PNote,ContentOne,ContentTwo ");
			strSql.Append(" FROM U_CommonWordsList ");
			// The same rule applies: the text is used as written, and blank text returns every
			// row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            // The list starts empty and is returned empty, not null, when no rows match.
            System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_CommonWordsList> list = new System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_CommonWordsList>();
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
        public EngiNeerManage.Model.Auto.Mod_U_CommonWordsList ReaderBind(IDataReader dataReader)
		{
            EngiNeerManage.Model.Auto.Mod_U_CommonWordsList model = new EngiNeerManage.Model.Auto.Mod_U_CommonWordsList();
			object ojb; 
			// Integer columns are set only when not NULL. The unboxing cast requires a 32-bit
			// integer column, or it throws InvalidCastException.
			ojb = dataReader["ID"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.ID=(int)ojb;
			}
			ojb = dataReader["PNote"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.PNote=(int)ojb;
			}
			// ToString turns a NULL text value into an empty string, so these fields are never
			// null after binding.
			model.ContentOne=dataReader["ContentOne"].ToString();
			model.ContentTwo=dataReader["ContentTwo"].ToString();
			return model;
		}

		#endregion  BasicMethod
	}
}
