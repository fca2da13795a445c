using System;
namespace EngiNeerManage.Model.Auto
{
	/// <summary>
	/// Mod_U_FangAn:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Mod_U_FangAn
	{
		/// <summary>
		/// ID defaults to 0 and the other fields stay null until they are assigned.
		/// </summary>
		public Mod_U_FangAn()
		{}
		#region Model
		/// <summary>
		/// [Serializable] keys binary data on these private field names, so renaming or retyping
		/// them breaks older saved data.
		/// </summary>
		private int _id;
		/// <summary>
		/// null in these nullable ints means unset, which is not the same as 0.
		/// </summary>
		private int? _s_id;
		private int? _p_id;
		private int? _sortid;
		private string _sitem;
		private string _scontent;
		private string _snote;
		private int? _issystem;
		/// <summary>
		/// ID
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// s_id
		/// </summary>
		public int? s_id
		{
			// The setter stores the value unchecked, so any int or null is accepted.
			set{ _s_id=value;}
			get{return _s_id;}
		}
		/// <summary>
		/// p_id
		/// </summary>
		public int? p_id
		{
			set{ _p_id=value;}
			get{return _p_id;}
		}
		/// <summary>
		/// SortID
		/// </summary>
		public int? SortID
		{
			set{ _sortid=value;}
			get{return _sortid;}
		}
		/// <summary>
		/// Sitem
		/// </summary>
		public string Sitem
		{
			set{ _sitem=value;}
			get{return _sitem;}
		}
		/// <summary>
		/// SContent
		/// </summary>
		public string SContent
		{
			set{ _scontent=value;}
			get{return _scontent;}
		}
		/// <summary>
		/// Snote
		/// </summary>
		public string Snote
		{
			set{ _snote=value;}
			get{return _snote;}
		}
		/// <summary>
		/// IsSystem
		/// </summary>
		public int? IsSystem
		{
			set{ _issystem=value;}
			get{return _issystem;}
		}
		#endregion Model

	}
}
