/*
 * Checks Biz_Tree's node operations on each tree table that the type letters in Tables name, with
 * U_DataLib holding each node's info lines under its SNote. Plant rebuilds the same four-node tree
 * before each case: root 1, children 101 and 102, and grandchild 10101, every note being the type
 * letter plus the s_id, such as "a101". The assertions read the tables back through TestDb ordered
 * by s_id or by ID, so the expected strings list values in that order.
 */
using System.Collections.Generic;
using EngiNeerManage.DAL.Biz;
using Xunit;

namespace BackEnd.Tests
{
    public class BizTreeTests
    {
        private static readonly Dictionary<string, string> Tables = new Dictionary<string, string>
        {
            { "a", "U_BaseInfo" }, { "b", "U_PingYu" }, { "d", "U_TongYong" }, { "e", "U_CellTag" },
        };
        private readonly Biz_Tree tree = new Biz_Tree();

        /// <summary>A root 1, its children 101 and 102, and 101's child 10101, each with one info line.</summary>
        private static void Plant(string type)
        {
            TestDb.Reset(Tables[type], "U_DataLib");
            // Each row is s_id, p_id, SortID.
            int[,] nodes = { { 1, 0, 1 }, { 101, 1, 1 }, { 102, 1, 2 }, { 10101, 101, 1 } };
            for (int i = 0; i < nodes.GetLength(0); i++)
            {
                string note = type + nodes[i, 0];
                TestDb.Exec("insert into " + Tables[type] + "(s_id,p_id,SortID,Sitem,SNote) values (@s_id,@p_id,@SortID,@Sitem,@SNote)", nodes[i, 0], nodes[i, 1], nodes[i, 2], "node" + note, note);
                TestDb.Exec("insert into U_DataLib(PNote,PType,PContent) values (@PNote,@PType,@PContent)", note, type, "info" + note);
            }
        }

        private static string Nodes(string type, string column)
        {
            return TestDb.Column(TestDb.Rows("select " + column + " from " + Tables[type] + " order by s_id"), column);
        }

        private static string Info()
        {
            return TestDb.Column(TestDb.Rows("select PNote from U_DataLib order by ID"), "PNote");
        }

        [Fact]
        public void AddAndAddChildGiveTheNextSid()
        {
            foreach (string type in Tables.Keys)
            {
                Plant(type);
                // The expected ids follow one rule: one past the largest child s_id under the
                // given parent, or parent * 100 + 1 when it has none, so 1 gives 103, 101 gives
                // 10102 and 102 gives 10201, through both Add and AddChild.
                Assert.Equal(103, tree.TreeNode_Add(type, 1));
                Assert.Equal(10102, tree.TreeNode_AddChild(type, 101));
                Assert.Equal(10201, tree.TreeNode_Add(type, 102));
                Assert.Equal(10201, tree.TreeNode_AddChild(type, 102));
            }
        }

        [Fact]
        public void DeleteRemovesTheNodeItsChildrenAndTheirInfoOnly()
        {
            foreach (string type in Tables.Keys)
            {
                Plant(type);
                tree.TreeNode_Delete(type, 101);
                // Deleting 101 takes 10101 with it; deleting the unknown 999 afterwards must leave
                // the rows untouched.
                Assert.Equal("1,102", Nodes(type, "s_id"));
                Assert.Equal(type + "1," + type + "102", Info());
                tree.TreeNode_Delete(type, 999);
                Assert.Equal("1,102", Nodes(type, "s_id"));
            }
        }

        [Fact]
        public void UpSwapsSortId()
        {
            foreach (string type in Tables.Keys)
            {
                Plant(type);
                tree.TreeNode_Up(type, 102, 101);
                // Before the swap the SortIDs by s_id are 1,1,2,1; 101 and 102 trade theirs,
                // giving 1,2,1,1.
                Assert.Equal("1,2,1,1", Nodes(type, "SortID"));
            }
        }

        [Fact]
        public void LevelUpTakesTheParentsParent()
        {
            foreach (string type in Tables.Keys)
            {
                Plant(type);
                tree.TreeNode_LevelUp(type, 10101, 101);
                // p_id by s_id goes from 0,1,1,101 to 0,1,1,1, since 101's parent is 1; the note
                // and its info line stay unchanged.
                Assert.Equal("0,1,1,1", Nodes(type, "p_id"));
                Assert.Equal(type + "10101", TestDb.Rows("select SNote from " + Tables[type] + " where s_id = 10101").Rows[0][0]);
                Assert.Contains(type + "10101", Info());
            }
        }

        [Fact]
        public void ReNameChangesSitem()
        {
            foreach (string type in Tables.Keys)
            {
                Plant(type);
                tree.TreeNode_ReName(type, 102, "改名's");
                Assert.Equal("node" + type + "1,node" + type + "101,改名's,node" + type + "10101", Nodes(type, "Sitem"));
            }
        }

        [Fact]
        public void InfoIsSavedUnderTheNodesNoteAndGoesWithTheNode()
        {
            Plant("a");
            tree.TreeNodeInfo_Save("a", 102, "第一行\n第二行\n");
            Assert.Equal("第一行\n第二行\n", tree.TreeNodeInfo_Get("a", 102));
            tree.TreeNodeInfo_Save("a", 102, "替换");
            // Saving replaces the node's earlier info rather than adding to it, and the text read
            // back ends every line with a newline even when the saved text had none.
            Assert.Equal("替换\n", tree.TreeNodeInfo_Get("a", 102));
            Assert.Equal("a1,a101,a10101,a102", Info());

            tree.TreeNode_Delete("a", 102);
            // The new node reuses note a102, so the empty result shows that the info of the
            // deleted node went with it.
            TestDb.Exec("insert into U_BaseInfo(s_id,p_id,SortID,SNote) values (@s_id,1,3,@SNote)", tree.TreeNode_Add("a", 1), "a102");
            Assert.Equal("", tree.TreeNodeInfo_Get("a", 102));
        }
    }
}
