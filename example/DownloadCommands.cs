// The download library's jobs, called as the host calls them.
using System;
using melviFen.ProjBussiness;

namespace Example
{
    static partial class Program
    {
        /// <summary>D1: drop and create the link ERPLINK from the ERP section's DATABASE_NAME.</summary>
        static int DbLink()
        {
            zallaNo.Common.TDBOperate.InitDBConntion();
            bool created = DataLoadedInfo.CreateDBLink();
            Console.WriteLine(created ? "database link ERPLINK created" : "database link ERPLINK could not be created");
            return created ? 0 : 1;
        }
    }
}
