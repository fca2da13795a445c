/*
 * Exercises SQLHelper's ways of running SQL: plain text, DbParameter objects, parallel name and
 * value arrays, and stored procedures with values given by position, by name or as parameter
 * objects. The shared SQLHelper.Instance runs single calls, while a helper created with new
 * SQLHelper() is opened, given a transaction and closed again around several calls. TestDb reads
 * the same table separately, which shows what a transaction has not yet committed and what another
 * database holds.
 */
using System;
using System.Data;
using System.Data.Common;
using DBUtility;
using MySqlConnector;
using Xunit;

namespace BackEnd.Tests
{
    public class SQLHelperTests
    {
        /// <summary>
        /// Tests append either a quoted literal or a parameter name to this prefix.
        /// </summary>
        private const string Select = "select PContent from U_DataLib where PNote = ";

        /// <summary>
        /// xUnit builds a new instance for each test, so U_DataLib starts empty every time.
        /// </summary>
        public SQLHelperTests()
        {
            TestDb.Reset("U_DataLib");
        }

        [Fact]
        public void PlainSqlRunsOnTheDefaultDatabase()
        {
            Assert.Equal(1, SQLHelper.Instance.ExecuteNonQuery("insert into U_DataLib(PNote,PType,PContent) values ('n','a','plain')"));
            Assert.Equal("plain", SQLHelper.Instance.ExecuteDataSet(Select + "'n'").Tables[0].Rows[0][0]);
        }

        [Fact]
        public void ParameterObjectsAreBound()
        {
            // The content mixes an apostrophe with non-ASCII text to show the bound value reaches
            // the row unchanged.
            DbParameter[] insert = { new MySqlParameter("@note", "n"), new MySqlParameter("@content", "它's") };
            Assert.Equal(1, SQLHelper.Instance.ExecuteNonQuery("insert into U_DataLib(PNote,PType,PContent) values (@note,'a',@content)", insert));
            DataTable rows = SQLHelper.Instance.ExecuteDataSet(Select + "@note", new DbParameter[] { new MySqlParameter("@note", "n") }).Tables[0];
            Assert.Equal("它's", rows.Rows[0][0]);
        }

        [Fact]
        public void NamesAndValuesAreBoundAndNamesMissingFromTheTextSkipped()
        {
            // "@unused" does not appear in the command text, and the call is expected to succeed
            // without it.
            string[] names = { "@note", "@content", "@unused" };
            SQLHelper.Instance.ExecuteNonQuery("insert into U_DataLib(PNote,PType,PContent) values (@note,'a',@content)", CommandType.Text, names, new object[] { "n", "named", 5 });
            DataTable rows = SQLHelper.Instance.ExecuteDataSet(Select + "@note", CommandType.Text, new[] { "@note" }, new object[] { "n" }).Tables[0];
            Assert.Equal("named", rows.Rows[0][0]);

            // Three names against one value is expected to throw, with this message, from both
            // ExecuteNonQuery and ExecuteDataSet.
            ApplicationException error = Assert.Throws<ApplicationException>(() => SQLHelper.Instance.ExecuteNonQuery(Select + "@note", CommandType.Text, names, new object[] { "n" }));
            Assert.Equal("Param Value not Match", error.Message);
            Assert.Throws<ApplicationException>(() => SQLHelper.Instance.ExecuteDataSet(Select + "@note", CommandType.Text, names, new object[] { "n" }));
        }

        [Fact]
        public void StoredProceduresTakeValuesByPositionByNameOrAsParameterObjects()
        {
            SQLHelper.Instance.ExecuteNonQuery("drop procedure if exists test_add");
            SQLHelper.Instance.ExecuteNonQuery("create procedure test_add(in pNote varchar(20), in pContent varchar(20)) insert into U_DataLib(PNote,PType,PContent) values (pNote,'p',pContent)");
            SQLHelper.Instance.ExecuteNonQuery("drop procedure if exists test_get");
            // test_get orders by ID, so its rows come back in insertion order, which the
            // positional checks below rely on.
            SQLHelper.Instance.ExecuteNonQuery("create procedure test_get(in pNote varchar(20)) select PContent from U_DataLib where PNote = pNote order by ID");

            SQLHelper.Instance.ExecuteProceNonQuery("test_add", new object[] { "n", "by position" });
            SQLHelper.Instance.ExecuteProceNonQuery("test_add", new DbParameter[] { new MySqlParameter("pNote", "n"), new MySqlParameter("pContent", "by object") });
            SQLHelper helper = new SQLHelper();
            helper.Open();
            helper.BeginTransaction();
            helper.ExecuteProceNonQuery("test_add", new object[] { "n", "in transaction" });
            helper.ExecuteProceNonQuery("test_add", new DbParameter[] { new MySqlParameter("pNote", "n"), new MySqlParameter("pContent", "in transaction") });
            // Inside the transaction the helper sees the two committed rows plus its own two, four
            // in all.
            Assert.Equal(4, helper.ExecuteProce("test_get", new object[] { "n" }).Tables[0].Rows.Count);
            Assert.Equal(4, helper.ExecuteProce("test_get", new DbParameter[] { new MySqlParameter("pNote", "n") }).Tables[0].Rows.Count);
            helper.RollbackTransaction();
            helper.Close();

            // After the rollback only the two rows added outside the transaction remain, in the
            // order they were added.
            DataTable rows = SQLHelper.Instance.ExecuteProce("test_get", new object[] { "n" }).Tables[0];
            Assert.Equal(new object[] { "by position", "by object" }, new[] { rows.Rows[0][0], rows.Rows[1][0] });
            Assert.Equal(2, SQLHelper.Instance.ExecuteProce("test_get", new DbParameter[] { new MySqlParameter("pNote", "n") }).Tables[0].Rows.Count);

            SQLHelper.Instance.ExecuteNonQuery("test_add", CommandType.StoredProcedure, new[] { "@pNote", "@pContent" }, new object[] { "n", "by name" });
            // Row index 2 is the third insert, after the two that survived the rollback.
            Assert.Equal("by name", SQLHelper.Instance.ExecuteDataSet("test_get", CommandType.StoredProcedure, new[] { "@pNote" }, new object[] { "n" }).Tables[0].Rows[2][0]);
        }

        [Fact]
        public void RollbackLeavesNoTraceAndCommitKeepsTheRows()
        {
            SQLHelper helper = new SQLHelper();
            helper.Open();
            helper.BeginTransaction();
            helper.ExecuteNonQuery("insert into U_DataLib(PNote,PType,PContent) values ('n','a','rolled back')");
            // The helper sees its uncommitted row while TestDb, reading separately, sees none.
            Assert.Single(helper.ExecuteDataSet(Select + "'n'").Tables[0].Rows);
            Assert.Empty(TestDb.Rows(Select + "'n'").Rows);
            helper.RollbackTransaction();
            Assert.Empty(helper.ExecuteDataSet(Select + "'n'").Tables[0].Rows);

            helper.BeginTransaction(IsolationLevel.ReadCommitted);
            helper.ExecuteNonQuery("insert into U_DataLib(PNote,PType,PContent) values (@note,'a','committed')", CommandType.Text, new[] { "@note" }, new object[] { "n" });
            helper.CommitTransaction();
            helper.Close();
            Assert.Equal("committed", TestDb.Rows(Select + "'n'").Rows[0][0]);
        }

        [Fact]
        public void InitBrokerSwitchesDatabaseAndResumeBrokerComesBack()
        {
            SQLHelper helper = new SQLHelper();
            // ConnectState is compared as a string, and after InitBroker it is expected to contain
            // the database name in lower case.
            string first = helper.ConnectState();
            helper.InitBroker("EngiNeerManage2");
            Assert.Contains("engineermanage2", helper.ConnectState());
            helper.ExecuteNonQuery("truncate table U_DataLib");
            helper.ExecuteNonQuery("insert into U_DataLib(PNote,PType,PContent) values ('n','a','second')");
            Assert.Single(helper.ExecuteDataSet(Select + "'n'").Tables[0].Rows);
            // The row went to the second database only, so the default one that TestDb reads has
            // none.
            Assert.Empty(TestDb.Rows(Select + "'n'").Rows);

            helper.ResumeBroker();
            Assert.Equal(first, helper.ConnectState());
            // After ResumeBroker the helper is back on the default database, where no such row
            // exists.
            Assert.Empty(helper.ExecuteDataSet(Select + "'n'").Tables[0].Rows);
        }
    }
}
