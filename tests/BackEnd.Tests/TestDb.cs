using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using DBUtility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    /// <summary>Known table contents for each test, through the project's own SQLHelper.</summary>
    internal static class TestDb
    {
        public static void Reset(params string[] tables)
        {
            foreach (string table in tables)
            {
                SQLHelper.Instance.ExecuteNonQuery("truncate table " + table);
            }
        }

        /// <summary>Runs sql with its @names bound to values in the order that they appear.</summary>
        public static int Exec(string sql, params object[] values)
        {
            string[] names = Regex.Matches(sql, @"@\w+").Select(m => m.Value).ToArray();
            return SQLHelper.Instance.ExecuteNonQuery(sql, CommandType.Text, names, values);
        }

        public static DataTable Rows(string sql)
        {
            return SQLHelper.Instance.ExecuteDataSet(sql).Tables[0];
        }

        /// <summary>A column's values in row order, joined with commas.</summary>
        public static string Column(DataTable table, string column)
        {
            return string.Join(",", table.AsEnumerable().Select(r => r[column].ToString()));
        }
    }
}
