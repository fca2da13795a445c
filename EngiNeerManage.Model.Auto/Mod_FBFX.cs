/*
 * A serializable record of plain values: four integer keys (ZID, ID, PID, ORD), a code, a name,
 * two integer counts and a selection flag. Every property only reads and writes its backing field,
 * with no validation and no logic linking the values.
 */
using System;

namespace EngiNeerManage.Model.Auto
{
    /// <summary>
    /// [Serializable] lets field-based serializers copy the private backing fields by name, so
    /// renaming a field can break data already stored in that format.
    /// </summary>
    [Serializable]
    public class Mod_FBFX
    {
        /// <summary>
        /// The empty constructor leaves every int at 0, both strings null and sele false, so
        /// callers must set each value they need.
        /// </summary>
        public Mod_FBFX()
        {
        }
        private int zid;
        public int ZID
        {
            get
            {
                return zid;
            }
            set
            {
                zid = value;
            }
        }
        private int id;
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        private int pid;
        public int PID
        {
            get
            {
                return pid;
            }
            set
            {
                pid = value;
            }
        }
        private int ord;
        public int ORD
        {
            get
            {
                return ord;
            }
            set
            {
                ord = value;
            }
        }
        /// <summary>
        /// Code and Name stay null until set, so readers should allow for null.
        /// </summary>
        private string code;
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }
        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// JYPSL and FXSL accept any int, negatives included, because the setters do no checking.
        /// </summary>
        private int jypsl;
        public int JYPSL
        {
            get
            {
                return jypsl;
            }
            set
            {
                jypsl = value;
            }
        }
        private int fxsl;
        public int FXSL
        {
            get
            {
                return fxsl;
            }
            set
            {
                fxsl = value;
            }
        }
        private bool _sele;
        /// <summary>
        /// 选中状态
        /// </summary>
        public bool sele
        {
            get { return _sele; }
            set { _sele = value; }
        }

    }
}
