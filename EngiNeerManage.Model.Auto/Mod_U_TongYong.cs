/*
 * Stores one record of eight values as plain serializable properties, each backed by its own
 * private field with no checks on set; its fields, types and property names match Mod_U_FangAn one
 * for one, including the Snote casing, so values can be copied across by name.
 */
using System;
namespace EngiNeerManage.Model.Auto
{
    /// <summary>
    /// Mod_U_TongYong:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Mod_U_TongYong
    {
        public Mod_U_TongYong()
        { }
        #region Model
        /// <summary>
        /// ID is a non-nullable int, so it reads 0 until assigned, while each other numeric field
        /// here is nullable and reads null until set.
        /// </summary>
        private int _id;
        private int? _s_id;
        private int? _p_id;
        private int? _sortid;
        /// <summary>
        /// The three string fields start as null, not empty, on a new instance, so callers that
        /// concatenate or compare them should allow for null.
        /// </summary>
        private string _sitem;
        private string _scontent;
        private string _snote;
        private int? _issystem;
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// s_id
        /// </summary>
        public int? s_id
        {
            set { _s_id = value; }
            get { return _s_id; }
        }
        /// <summary>
        /// p_id
        /// </summary>
        public int? p_id
        {
            set { _p_id = value; }
            get { return _p_id; }
        }
        /// <summary>
        /// SortID
        /// </summary>
        public int? SortID
        {
            set { _sortid = value; }
            get { return _sortid; }
        }
        /// <summary>
        /// Sitem
        /// </summary>
        public string Sitem
        {
            set { _sitem = value; }
            get { return _sitem; }
        }
        /// <summary>
        /// SContent
        /// </summary>
        public string SContent
        {
            set { _scontent = value; }
            get { return _scontent; }
        }
        /// <summary>
        /// Snote
        /// </summary>
        public string Snote
        {
            set { _snote = value; }
            get { return _snote; }
        }
        /// <summary>
        /// IsSystem
        /// </summary>
        public int? IsSystem
        {
            // IsSystem is an int? rather than a bool, so any integer or null can be stored; the
            // property itself does not limit the range.
            set { _issystem = value; }
            get { return _issystem; }
        }
        #endregion Model

    }
}
