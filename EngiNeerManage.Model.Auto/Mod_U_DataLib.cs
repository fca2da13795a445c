using System;
namespace EngiNeerManage.Model.Auto
{
	/// <summary>
	/// Mod_U_DataLib:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Mod_U_DataLib
	{
		/// <summary>
		/// ID defaults to 0 and every string field defaults to null until it is assigned.
		/// </summary>
		public Mod_U_DataLib()
		{}
		#region Model
		/// <summary>
		/// [Serializable] writes these private field names, so renaming any of them breaks reading
		/// older serialized data.
		/// </summary>
		private int _id;
		/// <summary>
		/// PNote is a string here, so null and an empty string are separate states.
		/// </summary>
		private string _pnote;
		private string _ptype;
		private string _pcontent;
		private string _pcontent2;
		private string _pexplan;
		/// <summary>
		/// ID
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// PNote
		/// </summary>
		public string PNote
		{
			set{ _pnote=value;}
			get{return _pnote;}
		}
		/// <summary>
		/// PType
		/// </summary>
		public string PType
		{
			set{ _ptype=value;}
			get{return _ptype;}
		}
		/// <summary>
		/// PContent
		/// </summary>
		public string PContent
		{
			set{ _pcontent=value;}
			get{return _pcontent;}
		}
		/// <summary>
		/// PContent2
		/// </summary>
		public string PContent2
		{
			set{ _pcontent2=value;}
			get{return _pcontent2;}
		}
		/// <summary>
		/// PExplan
		/// </summary>
		public string PExplan
		{
			set{ _pexplan=value;}
			get{return _pexplan;}
		}
		#endregion Model

	}
}
