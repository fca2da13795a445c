using System;
namespace EngiNeerManage.Model.Auto
{
	/// <summary>
	/// Mod_U_FangAnList:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Mod_U_FangAnList
	{
		/// <summary>
		/// ID defaults to 0, PNote to null and both strings to null.
		/// </summary>
		public Mod_U_FangAnList()
		{}
		#region Model
		/// <summary>
		/// Binary serialization under [Serializable] keys on these field names, so renaming them
		/// breaks data saved earlier.
		/// </summary>
		private int _id;
		/// <summary>
		/// PNote is an int?, so null stays distinct from 0.
		/// </summary>
		private int? _pnote;
		private string _cname;
		private string _des;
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
		public int? PNote
		{
			set{ _pnote=value;}
			get{return _pnote;}
		}
		/// <summary>
		/// CName
		/// </summary>
		public string CName
		{
			set{ _cname=value;}
			get{return _cname;}
		}
		/// <summary>
		/// Des
		/// </summary>
		public string Des
		{
			set{ _des=value;}
			get{return _des;}
		}
		#endregion Model

	}
}
