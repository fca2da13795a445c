/*
 * Checks Biz_Query's read methods against tables that each test fills through TestDb, comparing
 * comma-joined column values so row order is part of every assertion. FillTrees puts two root rows
 * into each of the seven tree tables, and the tree, link-data and FBFX tests read them back.
 * Quoted values in notes and codes check that an apostrophe in an argument neither breaks a query
 * nor matches a wrong row.
 */
using System.Data;
using System.Linq;
using EngiNeerManage.DAL.Biz;
using Xunit;

namespace BackEnd.Tests
{
    public class BizQueryTests
    {
        /// <summary>
        /// The order matters: Get_TreeLoad's type number n is checked against TreeTables[n - 1], so
        /// "1" reads U_BaseInfo and "7" reads U_CommonFangAn.
        /// </summary>
        private static readonly string[] TreeTables = { "U_BaseInfo", "U_PingYu", "U_FangAn", "U_TongYong", "U_CellTag", "U_CommonWords", "U_CommonFangAn" };
        private readonly Biz_Query query = new Biz_Query();

        /// <summary>Two rows in each tree table, added out of SortID order.</summary>
        private static void FillTrees()
        {
            TestDb.Reset(TreeTables);
            foreach (string table in TreeTables)
            {
                // SortID 2 goes in before SortID 1, so a result that followed insertion order
                // would come out as "...2,...1" and fail.
                TestDb.Exec("insert into " + table + "(s_id,p_id,SortID,Sitem,SNote) values (@s_id,0,@SortID,@Sitem,@SNote)", 2, 2, table + "2", "n2");
                TestDb.Exec("insert into " + table + "(s_id,p_id,SortID,Sitem,SNote) values (@s_id,0,@SortID,@Sitem,@SNote)", 1, 1, table + "1", "n1");
            }
        }

        [Fact]
        public void TreeLoadReadsEachTypesTableInSortOrder()
        {
            FillTrees();
            // Each type from 1 to 7 is expected to return its table's Sitem values in SortID
            // order, for example "U_FangAn1,U_FangAn2" for type 3.
            for (int type = 1; type <= 7; type++)
            {
                string table = TreeTables[type - 1];
                Assert.Equal(table + "1," + table + "2", TestDb.Column(query.Get_TreeLoad(type.ToString()), "Sitem"));
            }
        }

        [Fact]
        public void TreeItemsReadDataLibByTypeAndNote()
        {
            TestDb.Reset("U_DataLib", "U_DataLib2");
            TestDb.Exec("insert into U_DataLib(PNote,PType,PContent) values (@PNote,@PType,@PContent)", "a101", "a", "one");
            // The apostrophe in the note checks that the two-argument lookups match it literally.
            TestDb.Exec("insert into U_DataLib(PNote,PType,PContent) values (@PNote,@PType,@PContent)", "b's", "b", "two");
            TestDb.Exec("insert into U_DataLib2(PNote,PType,PContent1) values (@PNote,@PType,@PContent1)", "b's", "b", "three");

            Assert.Equal("one", TestDb.Column(query.Get_TreeItems("a"), "PContent"));
            Assert.Equal("two", TestDb.Column(query.Get_TreeItems("b", "b's"), "PContent"));
            Assert.Equal("three", TestDb.Column(query.Get_TreeItems2("b", "b's"), "PContent1"));
        }

        [Fact]
        public void FbfxTreeAndNameByCode()
        {
            TestDb.Reset("FBFX");
            TestDb.Exec("insert into FBFX(ZID,ID,PID,ORD,Code,Name) values (@ZID,@ID,@PID,@ORD,@Code,@Name)", 1, 1, 0, 2, "02", "安装");
            TestDb.Exec("insert into FBFX(ZID,ID,PID,ORD,Code,Name) values (@ZID,@ID,@PID,@ORD,@Code,@Name)", 2, 2, 0, 1, "0102", "基础");
            TestDb.Exec("insert into FBFX(ZID,ID,PID,ORD,Code,Name) values (@ZID,@ID,@PID,@ORD,@Code,@Name)", 3, 3, 0, 1, "01", "土建");

            // The rows go in with ORD 2, 1, 1, and the expected order puts "01" first, then
            // "0102", then "02".
            Assert.Equal("01,0102,02", TestDb.Column(query.GetFBFXTreeLoad(), "Code"));
            Assert.Equal("基础", query.GetFBFXNameByCode("0102"));
            // A code with no row is expected to give an empty string rather than null or an error.
            Assert.Equal("", query.GetFBFXNameByCode("9'9"));
        }

        [Fact]
        public void LinkDataReadsBaseInfoAndTheThreeSystemTables()
        {
            FillTrees();
            Assert.Equal("U_BaseInfo1,U_BaseInfo2", TestDb.Column(query.GetLinkData(), "Sitem"));
            DataTable system = query.GetLinkDataSystem();
            Assert.Equal(6, system.Rows.Count);
            Assert.Equal("1,1,1,2,2,2", TestDb.Column(system, "SortID"));
            // Rows with equal SortID may come from the three tables in any order, so the Sitem
            // values are sorted before comparing.
            Assert.Equal("U_CommonFangAn1,U_CommonFangAn2,U_CommonWords1,U_CommonWords2,U_TongYong1,U_TongYong2", string.Join(",", TestDb.Column(system, "Sitem").Split(',').OrderBy(s => s)));
        }
    }
}
