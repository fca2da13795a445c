/*
 * Runs fixed read-only queries for tree views and link data, and returns the first table of each
 * result from SQLHelper.Instance. Queries that take a value build their SQL by concatenation and
 * pass the value through EscapeSql, so it stays inside its quoted literal. Nothing is cached, so
 * every call queries again.
 */
using System;
using System.Text;
using System.Data;
using DBUtility;

namespace EngiNeerManage.DAL.Biz
{
    /// <summary>
    /// 一系列对系统的常用数据访问操作
    /// </summary>
    public class Biz_Query  
    {
        #region 直接加载一系列树
        /// <summary>
        /// 快捷提取树
        /// </summary>
        /// <param name="strType">树种类型:1-7</param>
        /// <returns></returns>
        public DataTable Get_TreeLoad(string strType)
        {
            // strType selects one of seven tables by the text "1" to "7", each sorted by SortID.
            // At most one of the separate if checks can match, and any other value leaves strSQL
            // empty.
            string strSQL = "";
            #region  加载树数据选择
            if (strType == "1")
            {
                strSQL = "select * from U_BaseInfo  order by SortID";
            }
            if (strType == "2")
            {
                strSQL = "select * from U_PingYu   order by SortID";
            }
            if (strType == "3")
            {
                strSQL = "select * from U_FangAn   order by SortID";
            }
            if (strType == "4")
            {
                strSQL = "select * from U_TongYong  order by SortID";
            }
            if (strType == "5")
            {
                strSQL = "select * from U_CellTag  order by SortID";
            }
            if (strType == "6")
            {
                strSQL = "select * from U_CommonWords   order by SortID";
            }
            if (strType == "7")
            {
                strSQL = "select * from U_CommonFangAn  order by SortID";
            }
            #endregion
            return SQLHelper.Instance.ExecuteDataSet(strSQL).Tables[0];
        }
        /// <summary>
        /// 工程提取-项目
        /// </summary>
        public DataTable Get_TreeItems(string type)
        {
            // Matches U_DataLib rows on PType. A value such as a'b is sent as 'a''b'.
            string strSQL = "select * from U_DataLib  where PType='" + EscapeSql(type) + "'";
            return SQLHelper.Instance.ExecuteDataSet(strSQL).Tables[0];
        }
        /// <summary>
        /// 工程提取-项目
        /// </summary>
        public DataTable Get_TreeItems(string type, string pnote)
        {
            // Filters U_DataLib on PNote.
            string strSQL = "select * from U_DataLib  where  PNote='" + EscapeSql(pnote) + "'";
            return SQLHelper.Instance.ExecuteDataSet(strSQL).Tables[0];

        }
        /// <summary>
        /// 工程提取-项目3
        /// </summary>
        public DataTable Get_TreeItems2(string type, string pnote)
        {
            string strSQL = "select * from U_DataLib2  where  PNote='" + EscapeSql(pnote) + "'";
            return SQLHelper.Instance.ExecuteDataSet(strSQL).Tables[0];

        }
        /// <summary>
        /// 访问所有分部分项树
        /// </summary>
        /// <returns></returns>
        public DataTable GetFBFXTreeLoad()
        {
            // Loads the whole FBFX table, sorted by ord and then by code, so siblings with equal
            // ord fall back to code order.
            string strSQL = "select * from FBFX order by ord,code";
            return SQLHelper.Instance.ExecuteDataSet(strSQL).Tables[0];
        }
        public string GetFBFXNameByCode(string sCode)
        {
            // Returns an empty string when no row has this Code. If several rows share the Code,
            // the Name comes from whichever row is returned first, since no ORDER BY is given.
            string strR = "";
            StringBuilder sb = new StringBuilder();
            sb.Append("select Name from FBFX where Code='" + EscapeSql(sCode) + "' ");
            DataTable dt = SQLHelper.Instance.ExecuteDataSet(sb.ToString()).Tables[0];
            if(dt.Rows.Count >0)
            {
                strR = dt.Rows[0][0].ToString();
            }
            return strR;
        }
        #endregion

        /// <summary>
        /// 链接器 专用 访问单元表的的类型、语句内容等  以及 预备系统变量
        /// </summary>
        /// <returns></returns>
        public DataTable GetLinkData()
        {
            string strSQL = "select * from U_BaseInfo  order by SortID";
            return SQLHelper.Instance.ExecuteDataSet(strSQL).Tables[0];
        }
        /// <summary>
        /// 链接器 专用 访问常用系统变量的的类型、语句内容等 
        /// </summary>
        /// <returns></returns>
        public DataTable GetLinkDataSystem()
        {
            string strSQL = "";
            // UNION requires the three tables to have the same number of columns with compatible
            // types, and it drops rows that are duplicated across them. The final ORDER BY sorts
            // the combined result, not only U_CommonFangAn.
            strSQL += " select * from U_TongYong";
            strSQL += " Union select * from U_CommonWords";
            strSQL += " Union select * from U_CommonFangAn  order by SortID";
            return SQLHelper.Instance.ExecuteDataSet(strSQL).Tables[0];
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote, so it's becomes it''s, and passes null through unchanged.
            // Callers add the surrounding quotes themselves.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
