// The query library's functions, called through TelvaRio.WELREVELQueryClass as the host calls it:
// InitDateBase first, CloseDataBase last.
using System;
using TelvaRio;

namespace Example
{
    static partial class Program
    {
        static int Query(Func<int> call)
        {
            if (!WELREVELQueryClass.InitDateBase())
            {
                Console.WriteLine("InitDateBase failed (see log/ beside the program)");
                return 1;
            }
            try { return call(); }
            finally { WELREVELQueryClass.CloseDataBase(); }
        }

        /// <summary>InitDateBase, then CloseDataBase.</summary>
        static int Init()
        {
            return Query(() => { Console.WriteLine("InitDateBase succeeded"); return 0; });
        }

        /// <summary>Departments or specialities, optionally filtered by an SQL condition.</summary>
        static int DeptOrSpec(bool dept, string where)
        {
            return Query(() =>
            {
                foreach (QueryDeptAndSpec.CQueryData d in dept ? WELREVELQueryClass.QueryDept(where) : WELREVELQueryClass.QuerySpec(where))
                    Console.WriteLine(d.Code + "\t" + d.Name);
                return 0;
            });
        }

        /// <summary>The document types or the PBS names.</summary>
        static int Lookups(bool docTypes)
        {
            return Query(() =>
            {
                if (docTypes)
                    foreach (CDocTypeInfo t in WELREVELQueryClass.GetDocTypeNameListInfo())
                        Console.WriteLine(t.DocTypeCode + "\t" + t.DcoTypeName);
                else
                    foreach (CPBSNameIfo p in WELREVELQueryClass.GetPBSNameListInfo())
                        Console.WriteLine(p.PBSCode + "\t" + p.PBSName);
                return 0;
            });
        }

        /// <summary>A person's name, pinyin and English name by job number or by user id.</summary>
        static int User(bool byId, string key)
        {
            return Query(() =>
            {
                if (byId)
                {
                    long id = long.Parse(key);
                    Console.WriteLine(WELREVELQueryClass.GetUserNameById(id) + "\t" + WELREVELQueryClass.GetUserPinyinNameById(id) + "\t" + WELREVELQueryClass.GetUserEnglishNameById(id));
                }
                else
                    Console.WriteLine(WELREVELQueryClass.GetUserNameByNumber(key) + "\t" + WELREVELQueryClass.GetUserPinyinNameByNumber(key) + "\t" + WELREVELQueryClass.GetUserEnglishNameByNumber(key));
                return 0;
            });
        }
    }
}
