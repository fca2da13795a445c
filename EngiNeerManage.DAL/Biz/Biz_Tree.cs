/*
 * Maintains four tree-shaped tables, chosen by a one-letter type code: "a" is U_BaseInfo, "b"
 * U_PingYu, "d" U_TongYong and "e" U_CellTag. A node row has an s_id, a parent link p_id and a
 * SortID. The code treats the node's SNote as the type code followed by its s_id, such as "a305".
 * That same string, together with the type code, keys the node's text lines in U_DataLib through
 * PNote and PType. The methods compute new child ids, delete a node with its children and their
 * text lines, swap sort order, move a node to a new parent, rename a node, and read or replace a
 * node's text lines. All SQL runs through the shared SQLHelper.Instance, mostly as concatenated
 * statements, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using DBUtility;
namespace EngiNeerManage.DAL.Biz
{
    public class Biz_Tree
    {
        /// <summary>
        /// Returns the next s_id for a new child of P_id, which is one above the largest existing
        /// child s_id. When P_id has no children it returns P_id*100+1, because Max over no rows is
        /// NULL and NULL's text is empty. For example, P_id 3 with no children gives 301, and with
        /// children up to 305 gives 306.
        /// </summary>
        public int TreeNode_Add(string strType, int P_id)
        {
            string sqlSelect = "";
            DataTable dt;
            int iNum;

            switch (strType)
            {
                case "a":
                    sqlSelect = "select  Max(s_id) from U_BaseInfo where P_id = " + P_id;
                    break;
                case "b":
                    sqlSelect = "select  Max(s_id) from U_PingYu where P_id = " + P_id;
                    break;
                case "d":
                    sqlSelect = "select  Max(s_id) from U_TongYong where P_id = " + P_id;
                    break;
                case "e":
                    sqlSelect = "select  Max(s_id) from U_CellTag where P_id = " + P_id;
                    break;
            }
            // Tables[0].Rows[0] is present here because an aggregate query without GROUP BY
            // returns exactly one row.
            dt = SQLHelper.Instance.ExecuteDataSet(sqlSelect).Tables[0];
            iNum = dt.Rows[0][0].ToString() == "" ? P_id * 100 : Convert.ToInt32(dt.Rows[0][0].ToString());
            return iNum + 1;
        }

        /// <summary>
        /// Computes the same value as TreeNode_Add with the same query and rule; only the letter
        /// case of the p_id column name differs.
        /// </summary>
        public int TreeNode_AddChild(string strType, int P_id)
        {
            string sqlSelect = "";
            int iNum = 0;
            DataTable dt;
            switch (strType)
            {
                case "a":
                    sqlSelect = "select  Max(s_id) from U_BaseInfo where p_id = " + P_id;
                    break;
                case "b":
                    sqlSelect = "select  Max(s_id) from U_PingYu where p_id = " + P_id;
                    break;
                case "d":
                    sqlSelect = "select  Max(s_id) from U_TongYong where p_id = " + P_id;
                    break;
                case "e":
                    sqlSelect = "select  Max(s_id) from U_CellTag where p_id = " + P_id;
                    break;
            }
            dt = SQLHelper.Instance.ExecuteDataSet(sqlSelect).Tables[0];
            if (dt.Rows[0][0].ToString() == "")
            {
                iNum = P_id * 100;
            }
            else
            {
                iNum = Convert.ToInt32(dt.Rows[0][0].ToString());

            }
            return iNum + 1;
        }

        /// <summary>
        /// Deletes a node and its direct children along with their U_DataLib lines, all matched by
        /// SNote and PNote strings. Each branch runs the same steps against its own table and
        /// letter.
        /// </summary>
        public void TreeNode_Delete(string strType, int s_id)
        {
            string sqlSek = "";
            DataSet ds;

            switch (strType)
            {
                case "a":
                    sqlSek = "Delete from U_BaseInfo where SNote = 'a" + s_id + "'";
                    // Cleanup continues only if the node row itself was deleted; an s_id with no
                    // matching SNote changes nothing.
                    if (SQLHelper.Instance.ExecuteNonQuery(sqlSek) > 0)
                    {
                        sqlSek = "Delete from U_DataLib where PNote = 'a" + s_id + "' AND PType='a'";
                        SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                        // Children are read before they are deleted because their SNote values are
                        // needed to find their U_DataLib lines. Deleting the rows first would lose
                        // those keys.
                        sqlSek = "select * from  U_BaseInfo where P_ID = " + s_id;
                        ds = SQLHelper.Instance.ExecuteDataSet(sqlSek);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Single quotes in SNote are doubled so the value fits inside the
                                // quoted SQL literal.
                                sqlSek = "Delete from U_DataLib where PNote = '" + dr["SNote"].ToString().Replace("'", "''") + "' AND PType='a'";
                                SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                            }
                            // Only one level is removed here; rows whose P_ID is a child's s_id
                            // are not touched.
                            sqlSek = " Delete from U_BaseInfo where P_ID = " + s_id;
                            SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                        }
                    }
                    break;
                case "b":
                    // Same steps as case "a", against U_PingYu with PType 'b'.
                    sqlSek = "Delete from U_PingYu where SNote = 'b" + s_id + "'";
                    if (SQLHelper.Instance.ExecuteNonQuery(sqlSek) > 0)
                    {
                        sqlSek = "Delete from U_DataLib where PNote = 'b" + s_id + "' AND PType='b'";
                        SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                        sqlSek = "select * from  U_PingYu where P_ID = " + s_id;
                        ds = SQLHelper.Instance.ExecuteDataSet(sqlSek);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                sqlSek = "Delete from U_DataLib where PNote = '" + dr["SNote"].ToString().Replace("'", "''") + "' AND PType='b'";
                                SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                            }
                            sqlSek = " Delete from U_PingYu where P_ID = " + s_id;
                            SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                        }
                    }
                    break;
                case "d":
                    sqlSek = "Delete from U_TongYong where Snote = 'd" + s_id + "'";
                    if (SQLHelper.Instance.ExecuteNonQuery(sqlSek) > 0)
                    {
                        sqlSek = "Delete from U_DataLib where PNote = 'd" + s_id + "' AND PType='d'";
                        SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                        sqlSek = "select * from  U_TongYong where P_ID = " + s_id;
                        ds = SQLHelper.Instance.ExecuteDataSet(sqlSek);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                sqlSek = "Delete from U_DataLib where PNote = '" + dr["SNote"].ToString().Replace("'", "''") + "' AND PType='d'";
                                SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                            }
                            sqlSek = " Delete from U_TongYong where P_ID = " + s_id;
                            SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                        }
                    }
                    break;
                case "e":
                    sqlSek = "Delete from U_CellTag where SNote = 'e" + s_id + "'";
                    if (SQLHelper.Instance.ExecuteNonQuery(sqlSek) > 0)
                    {
                        sqlSek = "Delete from U_DataLib where PNote = 'e" + s_id + "' AND PType='e'";
                        SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                        sqlSek = "select * from  U_CellTag where P_ID = " + s_id;
                        ds = SQLHelper.Instance.ExecuteDataSet(sqlSek);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                sqlSek = "Delete from U_DataLib where PNote = '" + dr["SNote"].ToString().Replace("'", "''") + "' AND PType='e'";
                                SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                            }
                            sqlSek = " Delete from U_CellTag where P_ID = " + s_id;
                            SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Swaps the SortID values of nodes s_id and s_idTo, reading each node by its s_id and
        /// writing it by its SNote; for example, SortIDs 4 and 3 become 3 and 4. Both reads happen
        /// before either update. So a missing row (Rows[0] throws) or a NULL SortID
        /// (Convert.ToInt32 of "" throws FormatException) stops the method before anything is
        /// written.
        /// </summary>
        public void TreeNode_Up(string strType, int s_id, int s_idTo)
        {

            string sqlSek = "";
            int SortID = 0;
            int SortID2 = 0;
            switch (strType)
            {
                case "a":
                    sqlSek = "select * from U_BaseInfo where s_id = " + s_id;
                    SortID = Convert.ToInt32(SQLHelper.Instance.ExecuteDataSet(sqlSek).Tables[0].Rows[0]["SortID"].ToString());
                    sqlSek = "select * from U_BaseInfo where s_id = " + s_idTo;
                    SortID2 = Convert.ToInt32(SQLHelper.Instance.ExecuteDataSet(sqlSek).Tables[0].Rows[0]["SortID"].ToString());
                    sqlSek = "Update U_BaseInfo set SortID = " + SortID2 + " where SNote = 'a" + s_id + "'";
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);

                    sqlSek = "Update U_BaseInfo set SortID = " + SortID + " where SNote = 'a" + s_idTo + "'";
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                    break;
                case "b":
                    sqlSek = "select * from U_PingYu where s_id = " + s_id;
                    SortID = Convert.ToInt32(SQLHelper.Instance.ExecuteDataSet(sqlSek).Tables[0].Rows[0]["SortID"].ToString());
                    sqlSek = "select * from U_PingYu where s_id = " + s_idTo;
                    SortID2 = Convert.ToInt32(SQLHelper.Instance.ExecuteDataSet(sqlSek).Tables[0].Rows[0]["SortID"].ToString());
                    sqlSek = "Update U_PingYu set SortID = " + SortID2 + " where SNote = 'b" + s_id + "'";
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                    sqlSek = "Update U_PingYu set SortID = " + SortID + " where SNote = 'b" + s_idTo + "'";
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                    break;

                case "d":
                    sqlSek = "select * from U_TongYong where s_id = " + s_id;
                    SortID = Convert.ToInt32(SQLHelper.Instance.ExecuteDataSet(sqlSek).Tables[0].Rows[0]["SortID"].ToString());
                    sqlSek = "select * from U_TongYong where s_id = " + s_idTo;
                    SortID2 = Convert.ToInt32(SQLHelper.Instance.ExecuteDataSet(sqlSek).Tables[0].Rows[0]["SortID"].ToString());

                    sqlSek = "Update U_TongYong set SortID = " + SortID2 + " where Snote = 'd" + s_id + "'";
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                    sqlSek = "Update U_TongYong set SortID = " + SortID + " where Snote = 'd" + s_idTo + "'";
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                    break;

                case "e":
                    sqlSek = "select * from U_CellTag where s_id = " + s_id;
                    SortID = Convert.ToInt32(SQLHelper.Instance.ExecuteDataSet(sqlSek).Tables[0].Rows[0]["SortID"].ToString());
                    sqlSek = "select * from U_CellTag where s_id = " + s_idTo;
                    SortID2 = Convert.ToInt32(SQLHelper.Instance.ExecuteDataSet(sqlSek).Tables[0].Rows[0]["SortID"].ToString());

                    sqlSek = "Update U_CellTag set SortID = " + SortID2 + " where SNote = 'e" + s_id + "'";
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                    sqlSek = "Update U_CellTag set SortID = " + SortID + " where SNote = 'e" + s_idTo + "'";
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                    break;
            }
        }

        /// <summary>
        /// 节点升级：s_id 移到其父节点 s_idTo 的同级，取 s_idTo 的 p_id
        /// </summary>
        public void TreeNode_LevelUp(string strType, int s_id, int s_idTo)
        {
            // The table name is picked from this fixed set before being concatenated into the SQL.
            // An unknown code returns before any query runs.
            string sqlTable = "";
            switch (strType)
            {
                case "a":
                    sqlTable = "U_BaseInfo";
                    break;
                case "b":
                    sqlTable = "U_PingYu";
                    break;
                case "d":
                    sqlTable = "U_TongYong";
                    break;
                case "e":
                    sqlTable = "U_CellTag";
                    break;
                default:
                    return;
            }
            string sqlSek = "select p_id from " + sqlTable + " where s_id = @s_idTo";
            // Reads the parent of s_idTo. If no row has that s_id, Rows[0] throws and nothing is
            // updated.
            object p_id = SQLHelper.Instance.ExecuteDataSet(sqlSek, CommandType.Text, new string[] { "@s_idTo" }, new object[] { s_idTo }).Tables[0].Rows[0]["p_id"];
            sqlSek = "Update " + sqlTable + " set p_id = @p_id where SNote = @SNote";
            // The node found by SNote (the type code plus s_id, for example "b42") takes s_idTo's
            // p_id, so it becomes a sibling of s_idTo.
            SQLHelper.Instance.ExecuteNonQuery(sqlSek, CommandType.Text, new string[] { "@p_id", "@SNote" }, new object[] { p_id, strType + s_id });
        }

        public void TreeNode_ReName(string strType, int s_id, string sItem)
        {

            string sqlSek = "";
            // A null name is stored as an empty string, and single quotes are doubled so the name
            // fits inside the SQL literal.
            string safeItem = (sItem ?? "").Replace("'", "''");
            switch (strType)
            {
                case "a":
                    // Unlike the other methods, rename matches the node by its s_id column rather
                    // than by SNote. An unknown type code runs no statement.
                    sqlSek = "Update U_BaseInfo set sItem = '" + safeItem + "' where s_id = " + s_id;
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                    break;
                case "b":
                    sqlSek = "Update U_PingYu set sItem = '" + safeItem + "' where s_id = " + s_id;
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                    break;

                case "d":
                    sqlSek = "Update U_TongYong set sItem = '" + safeItem + "' where s_id = " + s_id;
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                    break;

                case "e":
                    sqlSek = "Update U_CellTag set sItem = '" + safeItem + "' where s_id = " + s_id;
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);
                    break;
            }
        }

        /// <summary>
        /// 根据节点类型和S_id，获取该节点记录
        /// </summary>
        public string TreeNodeInfo_Get(string strType, int s_id)
        {
            string sqlSek = "";
            string strValue = "";

            // Only type "a" is handled; any other code returns an empty string.
            switch (strType)
            {
                case "a":
                    // Lines are joined in ID order, each followed by a newline. For example, rows
                    // "x" and "y" give "x\ny\n", and no rows give "".
                    sqlSek = "Select * from U_DataLib where PType = 'a'  and PNote = 'a" + s_id + "' order by ID";
                    DataTable dt = SQLHelper.Instance.ExecuteDataSet(sqlSek).Tables[0];
                    foreach (DataRow dr in dt.Rows)
                    {
                        strValue = strValue + dr["PContent"].ToString() + "\n";
                    }
                    break;
            }
            return strValue;
        }

        /// <summary>
        /// Replaces a node's U_DataLib lines with the lines of Content, which is the reverse of
        /// TreeNodeInfo_Get. Only type "a" is handled, and other codes do nothing.
        /// </summary>
        public void TreeNodeInfo_Save(string PType, int s_id, string Content)
        {
            string sqlSek = "";
            Auto.Dal_U_DataLib Dal = new Auto.Dal_U_DataLib();
            Model.Auto.Mod_U_DataLib Mod = new Model.Auto.Mod_U_DataLib();

            switch (PType)
            {
                case "a":
                    string[] delimeterStrings = { "\n" };
                    // Splitting on "\n" with RemoveEmptyEntries drops blank lines, so "x\n\ny\n"
                    // yields two lines. A "\r" before each newline stays part of its line. A null
                    // Content throws here, before anything is deleted.
                    string[] words = Content.Split(delimeterStrings, System.StringSplitOptions.RemoveEmptyEntries);
                    //删除DataLib表该PNote里所有数据
                    sqlSek = "Delete from U_DataLib  where  PType = '" + PType + "' And PNote = '" + PType + s_id + "'";
                    // Existing lines are deleted first so the saved set replaces the old one
                    // instead of adding to it.
                    SQLHelper.Instance.ExecuteNonQuery(sqlSek);

                    // The same Mod object is used for every line, with its three fields set again
                    // before each Dal.Add call.
                    foreach (string s in words)
                    {
                        Mod.PContent = s;
                        Mod.PNote = PType + s_id;
                        Mod.PType = PType;
                        Dal.Add(Mod);
                    }
                    break;
            }
        }
    }
}
