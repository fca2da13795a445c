/*
 * Holds one record as four plain properties, each reading and writing its own private field with
 * no checks or conversion; the class is serializable, so .NET serialization writes out these field
 * values.
 */
using System;
namespace EngiNeerManage.Model.Auto
{
	/// <summary>
	/// Mod_U_CommonWordsList:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Mod_U_CommonWordsList
	{
		public Mod_U_CommonWordsList()
		{}
		#region Model
		private int _id;
		/// <summary>
		/// Nullable, so unlike ID this value can stay unset; it reads null on a new instance.
		/// </summary>
		private int? _pnote;
		private string _contentone;
		private string _contenttwo;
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
		/// ContentOne
		/// </summary>
		public string ContentOne
		{
			set{ _contentone=value;}
			get{return _contentone;}
		}
		/// <summary>
		/// ContentTwo
		/// </summary>
		public string ContentTwo
		{
			set{ _contenttwo=value;}
			get{return _contenttwo;}
		}
		#endregion Model

	}
}
