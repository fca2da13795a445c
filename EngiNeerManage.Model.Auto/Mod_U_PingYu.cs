using System;
namespace EngiNeerManage.Model.Auto
{
	/// <summary>
	/// Mod_U_PingYu:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Mod_U_PingYu
	{
		/// <summary>
		/// ID defaults to 0 and the other fields default to null until they are assigned.
		/// </summary>
		public Mod_U_PingYu()
		{}
		#region Model
		/// <summary>
		/// [Serializable] writes these private field names, so renaming or retyping any field
		/// breaks reading data saved before the change.
		/// </summary>
		private int _id;
		/// <summary>
		/// A null in s_id, p_id, SortID or IsSystem means unset, which is different from 0.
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
			// The setter does no validation, so any int or null is accepted.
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
		/// SNote
		/// </summary>
		public string SNote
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
