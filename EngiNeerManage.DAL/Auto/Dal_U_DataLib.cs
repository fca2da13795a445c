/*
 * Reads and writes rows of the U_DataLib table and maps them to Mod_U_DataLib objects; the table
 * has an integer ID and the text columns PNote, PType and PContent. Every method builds its SQL
 * text, gets the default configured Database from DatabaseFactory, and runs a single command, so
 * no connection or state is kept on the instance between calls. GetModel and GetListArray both
 * pass each reader row to ReaderBind, so a change to their select lists must be matched by the
 * column lookups in ReaderBind.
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
	/// 数据访问类:U_DataLib
	/// </summary>
	public class Dal_U_DataLib
	{
		public Dal_U_DataLib()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// Counts the rows with the given ID and turns the count into a bool. A count of 0, or
			// a null or DBNull scalar, gives false; any other count gives true, so an ID matched
			// by 2 rows still returns true.
			Database database = DatabaseFactory.CreateDatabase();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from U_DataLib where ID=@ID ");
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
				// The scalar is parsed through its text form, so this works whatever numeric type
				// the provider boxes the count as.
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
		public void Add(EngiNeerManage.Model.Auto. Mod_U_DataLib model)
		{
			// Inserts one row from the model's three text fields. model.ID is not sent and the
			// method returns nothing, so the caller does not learn the new row's ID from this
			// call.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into U_DataLib(");
			strSql.Append("PNote,PType,PContent)");
			strSql.Append(" values (");
			strSql.Append("@PNote,@PType,@PContent)");
			Database database=DatabaseFactory.CreateDatabase();
			DbCommand dbCommand=database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand,"PNote", DbType.AnsiString,model.PNote);
			database.AddInParameter(dbCommand,"PType", DbType.AnsiString,model.PType);
			database.AddInParameter(dbCommand,"PContent", DbType.AnsiString,model.PContent);
			database.ExecuteNonQuery(dbCommand);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(EngiNeerManage.Model.Auto. Mod_U_DataLib model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update U_DataLib set ");
			strSql.Append("PNote=@PNote,");
			strSql.Append("PType=@PType,");
			strSql.Append("PContent=@PContent");
			strSql.Append(" where ID=@ID ");
			Database database=DatabaseFactory.CreateDatabase();
			DbCommand dbCommand=database.GetSqlStringCommand(strSql.ToString());
			// Overwrites all three text columns of the row whose ID equals model.ID. If no row has
			// that ID, the statement changes zero rows and no exception is raised.
			database.AddInParameter(dbCommand,"ID", DbType.Int32,model.ID);
			database.AddInParameter(dbCommand,"PNote", DbType.AnsiString,model.PNote);
			database.AddInParameter(dbCommand,"PType", DbType.AnsiString,model.PType);
			database.AddInParameter(dbCommand,"PContent", DbType.AnsiString,model.PContent);
			database.ExecuteNonQuery(dbCommand);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from U_DataLib ");
			strSql.Append(" where ID=@ID ");
			Database database=DatabaseFactory.CreateDatabase();
			DbCommand dbCommand=database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand,"ID", DbType.Int32,ID);
			database.ExecuteNonQuery(dbCommand);
		}
        /// <summary>
        /// 删除一条数据通过方案名称
        /// </summary>
        public void DeleteByPNote(string pnote)
        {

            // Removes every row whose PNote equals the given text, which can be several rows or
            // none.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from U_DataLib ");
            strSql.Append(" where PNote=@pnote ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "PNote", DbType.AnsiString, pnote);
            database.ExecuteNonQuery(dbCommand);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EngiNeerManage.Model.Auto. Mod_U_DataLib GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,PNote,PType,PContent from U_DataLib ");
			strSql.Append(" where ID=@ID ");
			Database database=DatabaseFactory.CreateDatabase();
			DbCommand dbCommand=database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand,"ID", DbType.Int32,ID);
			// Stays null when no row has this ID, so callers must check for null. Only the first
			// row read is bound.
			EngiNeerManage.Model.Auto. Mod_U_DataLib model=null;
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
			strSql.Append("select ID,PNote,PType,PContent ");
            strSql.Append(" FROM U_DataLib ");
			// strWhere must not be null, because Trim is called on it. An empty or all-space value
			// selects every row; any other value is placed verbatim after where, so it must be
			// valid SQL over these columns.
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
		public List<EngiNeerManage.Model.Auto. Mod_U_DataLib> GetListArray(string strWhere)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,PNote,PType,PContent ");
			strSql.Append(" FROM U_DataLib ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			List<EngiNeerManage.Model.Auto. Mod_U_DataLib> list = new List<EngiNeerManage.Model.Auto. Mod_U_DataLib>();
			Database database=DatabaseFactory.CreateDatabase();
			// The using block disposes the reader even if ReaderBind throws partway through the
			// rows.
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
		public  EngiNeerManage.Model.Auto. Mod_U_DataLib ReaderBind(IDataReader dataReader)
		{
			EngiNeerManage.Model.Auto. Mod_U_DataLib model=new EngiNeerManage.Model.Auto. Mod_U_DataLib();
			object ojb; 
			ojb = dataReader["ID"];
			if(ojb != null && ojb != DBNull.Value)
			{
				// Unboxing with (int) needs the column to come back as a 32-bit integer; any other
				// boxed type throws InvalidCastException.
				model.ID=(int)ojb;
			}
			ojb = dataReader["PNote"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.PNote=ojb.ToString();
			}
			// PType and PContent have no DBNull check, so a NULL value is converted with ToString
			// instead of being skipped.
			model.PType=dataReader["PType"].ToString();
			model.PContent=dataReader["PContent"].ToString();
			return model;
		}

		#endregion  BasicMethod
 
	}
} 
