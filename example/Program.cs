using System;
using System.Data;
using EngiNeerManage.DAL.Auto;
using EngiNeerManage.DAL.Biz;
using EngiNeerManage.Model.Auto;

namespace Example
{
    /// <summary>Adds a small U_BaseInfo tree, then loads and prints it as the program's tree does.</summary>
    internal static class Program
    {
        private static void Main()
        {
            // Removes the root a1 and its children left by an earlier run.
            new Biz_Tree().TreeNode_Delete("a", 1);

            Dal_U_BaseInfo dal = new Dal_U_BaseInfo();
            dal.Add(new Mod_U_BaseInfo { s_id = 1, p_id = 0, SortID = 1, Sitem = "工程概况", SNote = "a1", IsSystem = 0 });
            dal.Add(new Mod_U_BaseInfo { s_id = 101, p_id = 1, SortID = 1, Sitem = "工程名称", SNote = "a101", IsSystem = 0 });
            dal.Add(new Mod_U_BaseInfo { s_id = 102, p_id = 1, SortID = 2, Sitem = "建设单位", SNote = "a102", IsSystem = 0 });

            foreach (DataRow row in new Biz_Query().Get_TreeLoad("1").Rows)
            {
                Console.WriteLine("{0}\t{1}\t{2}\t{3}", row["s_id"], row["p_id"], row["SNote"], row["Sitem"]);
            }
        }
    }
}
