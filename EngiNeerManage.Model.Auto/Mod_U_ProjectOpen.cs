/*
 * Carries one record of a project name, a project path and an optional time as plain serializable
 * properties; each property passes straight through to its private field, so nothing is checked or
 * normalised on assignment.
 */
using System;
namespace EngiNeerManage.Model.Auto
{
    /// <summary>
    /// Mod_U_ProjectOpen:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Mod_U_ProjectOpen
    {
        public Mod_U_ProjectOpen()
        { }
        #region Model
        private int _id;
        private string _projectname;
        private string _projectpath;
        /// <summary>
        /// Nullable, so a new instance has no time until one is set; callers must check HasValue
        /// before reading Value or the read throws.
        /// </summary>
        private DateTime? _opentime;
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// ProjectName
        /// </summary>
        public string ProjectName
        {
            set { _projectname = value; }
            get { return _projectname; }
        }
        /// <summary>
        /// ProjectPath
        /// </summary>
        public string ProjectPath
        {
            set { _projectpath = value; }
            get { return _projectpath; }
        }
        /// <summary>
        /// OpenTime
        /// </summary>
        public DateTime? OpenTime
        {
            set { _opentime = value; }
            get { return _opentime; }
        }
        #endregion Model

    }
}
