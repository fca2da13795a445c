/*
 * Runs the generated Dal classes through add, read, update, exists and delete against their tables
 * and checks that every property comes back as written. RoundTrip drives any Dal through dynamic
 * calls, taking a factory that builds the nth model with n starting at 1, so record n is expected
 * to get ID n after TestDb.Reset. The remaining tests cover members that only some classes have,
 * such as Add1, DeleteByPNote, GetMaxID and the FBFX code and order lookups.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Reflection;
using EngiNeerManage.DAL.Auto;
using EngiNeerManage.Model.Auto;
using Xunit;

namespace BackEnd.Tests
{
    public class TableTests
    {
        /// <summary>
        /// Adds two records, reads them back through GetModel, GetList and GetListArray, updates
        /// one, checks Exists and deletes one. field is a text property that Update changes.
        /// </summary>
        private static void RoundTrip(string table, dynamic dal, Func<int, object> make, string field)
        {
            TestDb.Reset(table);
            // The dynamic cast makes each call bind at run time to the overload that takes the
            // class's own model type.
            dal.Add((dynamic)make(1));
            dal.Add((dynamic)make(2));

            // An empty where clause reads every row; the index-by-index check below expects the
            // rows in insertion order.
            IList all = dal.GetListArray("");
            Assert.Equal(2, all.Count);
            for (int i = 0; i < 2; i++)
            {
                AssertSame(make(i + 1), all[i]);
                // GetModel(1) and GetModel(2) only find the records if Reset leaves the table's
                // ids starting at 1.
                AssertSame(make(i + 1), dal.GetModel(i + 1));
            }
            DataSet second = dal.GetList("ID=2");
            Assert.Equal(2, second.Tables[0].Rows[0]["ID"]);

            object model = dal.GetModel(1);
            PropertyInfo property = model.GetType().GetProperty(field);
            property.SetValue(model, "更新");
            dal.Update((dynamic)model);
            Assert.Equal("更新", property.GetValue(dal.GetModel(1)));
            // Only record 1 was updated, so record 2 must still equal its factory value.
            Assert.Equal(property.GetValue(make(2)), property.GetValue(dal.GetModel(2)));

            Assert.True(dal.Exists(2));
            dal.Delete(2);
            Assert.False(dal.Exists(2));
            Assert.True(dal.Exists(1));
            // A deleted or absent ID gives null from GetModel.
            Assert.Null(dal.GetModel(2));
        }

        /// <summary>Every property but ID as it was added.</summary>
        private static void AssertSame(object expected, object actual)
        {
            foreach (var property in expected.GetType().GetProperties())
            {
                // The factories never set ID, so comparing it would always fail.
                if (property.Name != "ID")
                {
                    Assert.Equal(property.GetValue(expected), property.GetValue(actual));
                }
            }
        }

        [Fact]
        public void BaseInfo()
        {
            // n % 2 gives IsSystem 1 and 0, so both values are round-tripped.
            RoundTrip("U_BaseInfo", new Dal_U_BaseInfo(), n => new Mod_U_BaseInfo { s_id = 100 + n, p_id = 1, SortID = n, Sitem = "基本" + n, SContent = "c", SNote = "a" + (100 + n), IsSystem = n % 2 }, "Sitem");
        }

        [Fact]
        public void PingYuWithAdd1()
        {
            Dal_U_PingYu dal = new Dal_U_PingYu();
            Func<int, object> make = n => new Mod_U_PingYu { s_id = 100 + n, p_id = 1, SortID = n, Sitem = "评语" + n, SContent = "c", SNote = "b" + (100 + n), IsSystem = 0 };
            RoundTrip("U_PingYu", dal, make, "SContent");
            // Add1 is a second insert path, checked by reading back s_id 103.
            dal.Add1((Mod_U_PingYu)make(3));
            AssertSame(make(3), dal.GetListArray("s_id=103")[0]);
        }

        [Fact]
        public void FangAn()
        {
            RoundTrip("U_FangAn", new Dal_U_FangAn(), n => new Mod_U_FangAn { s_id = n, p_id = 0, SortID = n, Sitem = "方案" + n, SContent = "c", Snote = "f" + n, IsSystem = 1 }, "Snote");
        }

        [Fact]
        public void TongYong()
        {
            // SortID 3 - n gives record 1 SortID 2 and record 2 SortID 1, and RoundTrip still
            // expects insertion order from GetListArray.
            RoundTrip("U_TongYong", new Dal_U_TongYong(), n => new Mod_U_TongYong { s_id = n, p_id = 0, SortID = 3 - n, Sitem = "通用" + n, SContent = "c" + n, Snote = "d" + n, IsSystem = 0 }, "Sitem");
        }

        [Fact]
        public void CellTag()
        {
            RoundTrip("U_CellTag", new Dal_U_CellTag(), n => new Mod_U_CellTag { s_id = n, p_id = 0, SortID = n, Sitem = "标签" + n, SContent = "c", SNote = "e" + n, IsSystem = n }, "SNote");
        }

        [Fact]
        public void CommonWords()
        {
            RoundTrip("U_CommonWords", new Dal_U_CommonWords(), n => new Mod_U_CommonWords { s_id = n, p_id = 0, SortID = n, Sitem = "常用" + n, SContent = "c", Snote = "w" + n, IsSystem = 0 }, "SContent");
        }

        [Fact]
        public void CommonFangAn()
        {
            RoundTrip("U_CommonFangAn", new Dal_U_CommonFangAn(), n => new Mod_U_CommonFangAn { s_id = n, p_id = 0, SortID = n, Sitem = "常用方案" + n, SContent = "c", Snote = "g" + n, IsSystem = 0 }, "Sitem");
        }

        [Fact]
        public void CommonWordsList()
        {
            RoundTrip("U_CommonWordsList", new Dal_U_CommonWordsList(), n => new Mod_U_CommonWordsList { PNote = 10 + n, ContentOne = "一" + n, ContentTwo = "二" + n }, "ContentTwo");
        }

        [Fact]
        public void FangAnList()
        {
            RoundTrip("U_FangAnList", new Dal_U_FangAnList(), n => new Mod_U_FangAnList { PNote = n, CName = "名" + n, Des = "说明" }, "CName");
        }

        [Fact]
        public void DataLibWithDeleteByPNote()
        {
            Dal_U_DataLib dal = new Dal_U_DataLib();
            RoundTrip("U_DataLib", dal, n => new Mod_U_DataLib { PNote = "a10" + n, PType = "a", PContent = "行" + n }, "PContent");
            dal.Add(new Mod_U_DataLib { PNote = "a101", PType = "a", PContent = "again" });
            dal.Add(new Mod_U_DataLib { PNote = "scheme", PType = "s", PContent = "kept" });
            // After RoundTrip, record 1 still has note a101 and "again" adds a second; both go,
            // leaving only "kept".
            dal.DeleteByPNote("a101");
            Assert.Equal(new[] { "kept" }, dal.GetListArray("").ConvertAll(m => m.PContent));
        }

        [Fact]
        public void DataLib2()
        {
            TestDb.Reset("U_DataLib2");
            Dal_U_DataLib2 dal = new Dal_U_DataLib2();
            // On an empty table GetMaxID gives an empty string; after three adds it gives "3".
            Assert.Equal("", dal.GetMaxID());
            // Dal_U_DataLib2 takes the U_DataLib model, and its PContent lands in column
            // PContent1.
            dal.Add(new Mod_U_DataLib { PNote = "n1", PType = "t", PContent = "一", PContent2 = "二", PExplan = "说明" });
            dal.Add(new Mod_U_DataLib { PNote = "n2", PType = "t", PContent = "x" });
            dal.Add(new Mod_U_DataLib { PNote = "n2", PType = "t", PContent = "y" });
            Assert.Equal("3", dal.GetMaxID());
            DataRow row = dal.GetList("PNote='n1'").Tables[0].Rows[0];
            Assert.Equal(new object[] { "n1", "t", "一", "二", "说明" }, new[] { row["PNote"], row["PType"], row["PContent1"], row["PContent2"], row["PExplan"] });

            dal.Update(new Mod_U_DataLib { ID = 1, PContent = "改", PContent2 = "改2", PExplan = null });
            row = dal.GetList("ID=1").Tables[0].Rows[0];
            // A null PExplan is written as a database null.
            Assert.Equal(new object[] { "改", "改2", DBNull.Value }, new[] { row["PContent1"], row["PContent2"], row["PExplan"] });
            // A 70000-character content is expected to be rejected with a DbException.
            Assert.ThrowsAny<DbException>(() => dal.Update(new Mod_U_DataLib { ID = 1, PContent = new string('长', 70000) }));

            dal.Delete(1);
            dal.DeleteByPNote("n2");
            Assert.Empty(dal.GetList("").Tables[0].Rows);
        }

        [Fact]
        public void ProjectOpenWithNullableOpenTime()
        {
            // Record 2 leaves OpenTime null, so both a stored time and a null one are
            // round-tripped.
            RoundTrip("U_ProjectOpen", new Dal_U_ProjectOpen(), n => new Mod_U_ProjectOpen { ProjectName = "工程" + n, ProjectPath = "/p/" + n, OpenTime = n == 1 ? new DateTime(2026, 12, 14, 8, 30, 5) : null }, "ProjectPath");
        }

        [Fact]
        public void Fbfx()
        {
            TestDb.Reset("FBFX");
            Dal_FBFX dal = new Dal_FBFX();
            dal.Add(new Mod_FBFX { ZID = 1, ID = 1, PID = 0, ORD = 1, Code = "01", Name = "土建" });
            // AddReturnId gives the new row's ID, and sele true is stored as 1, as checked below.
            Assert.Equal(2, dal.AddReturnId(new Mod_FBFX { ZID = 2, ID = 2, PID = 1, ORD = 2, Code = "0102", Name = "基础", sele = true }));
            dal.Add(new Mod_FBFX { ZID = 3, ID = 3, PID = 1, ORD = 1, Code = "0101", Name = "土方" });
            dal.Add(new Mod_FBFX { ZID = 4, ID = 4, PID = 3, ORD = 1, Code = "3", Name = "挖土" });

            Assert.Equal("01", dal.GetAboveCode(1));
            // Among children of ID 1 (IDs 2 and 3), the count is 2, the largest ORD is 2, the
            // largest ID is "3" and the largest code is "0102".
            Assert.Equal(2L, Convert.ToInt64(dal.CountPID(1)));
            Assert.Equal(4, dal.GetLastZID());
            Assert.Equal(2, dal.GetLastORD(1));
            Assert.Equal("3", dal.GetLastID(1));
            Assert.Equal("0102", dal.GetLastCode(1));
            // ID 4 has no children, so both lookups give an empty string.
            Assert.Equal("", dal.GetLastID(4));
            Assert.Equal("", dal.GetLastCode(4));
            Assert.Equal("1", dal.GetCountNextCode(3));
            Assert.Equal(1, TestDb.Rows("select sele from FBFX where ID=2").Rows[0][0]);

            dal.Update("挖方", 3);
            // The new name is expected on ID 4, the only row whose PID is 3.
            Assert.Equal("挖方", TestDb.Rows("select Name from FBFX where ID=4").Rows[0][0]);
            dal.Delete("0101");
            Assert.Empty(TestDb.Rows("select * from FBFX where Code='0101'").Rows);
            dal.DeletePID("1");
            // DeletePID("1") removes the remaining child of ID 1, leaving codes "01" and "3" in
            // ZID order.
            Assert.Equal("01,3", TestDb.Column(TestDb.Rows("select Code from FBFX order by ZID"), "Code"));
        }
    }
}
