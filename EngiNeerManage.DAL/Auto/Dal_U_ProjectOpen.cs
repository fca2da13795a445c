/*
 * Reads and writes rows of the U_ProjectOpen table (ID, ProjectName, ProjectPath, OpenTime)
 * through Enterprise Library's default configured database, and maps each row to a
 * Mod_U_ProjectOpen. Each method creates its own Database and command, so the class holds no state
 * and its methods can be called in any order. Exists, Delete and GetModel look rows up by ID,
 * while Add and Update take a whole model. GetList and GetListArray append caller-supplied filter
 * text after WHERE. GetModel and GetListArray both pass reader rows through ReaderBind, so any
 * change to the selected columns must be matched there.
 */
using System;
using System.Data;
using System.Text;
using EngiNeerManage.Model.Auto;

namespace EngiNeerManage.DAL.Auto
{
	/// <summary>
	/// 数据访问类:U_ProjectOpen
	/// </summary>
	public class Dal_U_ProjectOpen
	{
		public Dal_U_ProjectOpen()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// CreateDatabase with no name returns the database configured as the default, so every
			// method in this class uses that same connection setting.
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from U_ProjectOpen where ID=@ID ");
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			
			db.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
			
			int cmdResult;
			object obj = db.ExecuteScalar(dbCommand);
			// A missing or DBNull scalar counts as zero rows; otherwise the count text is parsed,
			// so a count of 3 gives true and a count of 0 gives false.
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
		public void Add(EngiNeerManage.Model.Auto.Mod_U_ProjectOpen model)
		{
			StringBuilder strSql=new StringBuilder();
			// ID is not in the column list, so its value comes from the table's own definition,
			// and Add does not return it to the caller.
			strSql.Append("insert into U_ProjectOpen(");
			strSql.Append("ProjectName,ProjectPath,OpenTime)");
			strSql.Append(" values (");
			strSql.Append("@ProjectName,@ProjectPath,@OpenTime)");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			
			db.AddInParameter(dbCommand, "ProjectName", DbType.AnsiString,model.ProjectName);
			db.AddInParameter(dbCommand, "ProjectPath", DbType.AnsiString,model.ProjectPath);
			db.AddInParameter(dbCommand, "OpenTime", DbType.DateTime,model.OpenTime);
			db.ExecuteNonQuery(dbCommand);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(EngiNeerManage.Model.Auto.Mod_U_ProjectOpen model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update U_ProjectOpen set ");
			strSql.Append("ProjectName=@ProjectName,");
			strSql.Append("ProjectPath=@ProjectPath,");
			strSql.Append("OpenTime=@OpenTime");
			strSql.Append(" where ID=@ID ");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			
			// Every non-key column is overwritten from the model. An ID that matches no row
			// changes nothing and raises no error, because the affected-row count is not checked.
			db.AddInParameter(dbCommand, "ID", DbType.Int32,model.ID);
			db.AddInParameter(dbCommand, "ProjectName", DbType.AnsiString,model.ProjectName);
			db.AddInParameter(dbCommand, "ProjectPath", DbType.AnsiString,model.ProjectPath);
			db.AddInParameter(dbCommand, "OpenTime", DbType.DateTime,model.OpenTime);
			db.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from U_ProjectOpen ");
			strSql.Append(" where ID=@ID ");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			
			db.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
			// The affected-row count is discarded, so deleting an ID that is not present is
			// silent.
			db.ExecuteNonQuery(dbCommand);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EngiNeerManage.Model.Auto.Mod_U_ProjectOpen GetModel(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ProjectName,ProjectPath,OpenTime from U_ProjectOpen ");
			strSql.Append(" where ID=@ID ");
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
			System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());
			
			db.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
			
			using (IDataReader dataReader = db.ExecuteReader(dbCommand))
			{
				// Only the first matching row is read. When nothing matches, the using block
				// disposes the reader and the method returns null.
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
			strSql.Append("select ID,ProjectName,ProjectPath,OpenTime ");
			strSql.Append(" FROM U_ProjectOpen ");
			// strWhere must not be null, since Trim is called on it. Blank or whitespace-only text
			// returns every row. Any other text is placed after WHERE unchanged, so
			// "ProjectName='A'" produces "... FROM U_ProjectOpen  where ProjectName='A'".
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
		public System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_ProjectOpen> GetListArray(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ProjectName,ProjectPath,OpenTime ");
			strSql.Append(" FROM U_ProjectOpen ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_ProjectOpen> li = new System.Collections.Generic.List<EngiNeerManage.Model.Auto.Mod_U_ProjectOpen>();
			Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            
            // GetList applies the same filter rule, but here each row becomes a model, so no
            // matching rows gives an empty list rather than null.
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
		public EngiNeerManage.Model.Auto.Mod_U_ProjectOpen ReaderBind(IDataReader dataReader)
		{
			// ID and OpenTime keep the model's default values when the column is DBNull. The casts
			// need the columns to arrive exactly as int and DateTime, because unboxing any other
			// type throws InvalidCastException.
			EngiNeerManage.Model.Auto.Mod_U_ProjectOpen model = new EngiNeerManage.Model.Auto.Mod_U_ProjectOpen();
			object ojb; 
			ojb = dataReader["ID"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.ID=(int)ojb;
			}
			// Text columns are read with ToString, so a DBNull value becomes an empty string
			// rather than null.
			model.ProjectName=dataReader["ProjectName"].ToString();
			model.ProjectPath=dataReader["ProjectPath"].ToString();
			ojb = dataReader["OpenTime"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.OpenTime=(DateTime)ojb;
			}

			return model;
		}
		#endregion  BasicMethod
	}
}
