/*
 * Calls WELREVELQueryClass's query methods directly, with no forms, against a fresh TestDb. Each
 * test writes ERP rows with TestDb.Exec, opens the connection with InitDateBase, checks the lists
 * or names returned, and closes with CloseDataBase before the database is disposed.
 */
using System.Collections.Generic;
using System.IO;
using QueryDeptAndSpec;
using TelvaRio;
using Xunit;

namespace Tests
{
    /// <summary>The query API's calls without dialogs.</summary>
    public class QueryTests
    {
        [Fact]
        public void InitDateBaseOpensTheErpFileAndReportsAMissingOne()
        {
            using (TestDb db = new TestDb())
            {
                Assert.True(WELREVELQueryClass.InitDateBase());
                // With where 1 = 0 and a group by, the query returns no rows at all, so IfDataRead
                // must give false on a working connection.
                Assert.False(zallaNo.CommClass.TDBOperate.IfDataRead("select count(*) from CUX_CAD_PEOPLE_V where 1 = 0 group by PERSON_ID"));
                WELREVELQueryClass.CloseDataBase();
                // WriteConfig puts its second argument in the ERPDB section, so this points only
                // the ERP entry at a missing file.
                TestDb.WriteConfig(db.Local, Path.Combine(db.Dir, "erp", "missing.db"));
                Assert.False(WELREVELQueryClass.InitDateBase());
            }
        }

        [Fact]
        public void QueryDeptSkipsRowsWithoutNameAndCodeAndQuerySpecFilters()
        {
            using (TestDb db = new TestDb())
            {
                // Two full organization rows, one with neither code nor name, and D9 with a code
                // but no name.
                TestDb.Exec(db.Erp, "insert into CUX_CAD_ORGANIZATION_V (ORGANIZATION_NUMBER, NAME) values ('D2', 'Piping'), ('D1', 'Civil'), (null, null), ('D9', null);"
                    + "insert into CUX_CAD_SPECIALITY_V (SPECIALITY_CODE, SPECIALITY_NAME) values ('E', 'Electric'), ('P', 'Process')");
                Assert.True(WELREVELQueryClass.InitDateBase());
                List<CQueryData> depts = WELREVELQueryClass.QueryDept(null);
                // The empty row is dropped, D9 is kept under the fixed placeholder name, and D1
                // comes before D2 although it was inserted after it.
                Assert.Equal(3, depts.Count);
                Assert.Equal("未输入名称", depts.Find(d => d.Code == "D9").Name);
                Assert.True(depts.FindIndex(d => d.Code == "D1") < depts.FindIndex(d => d.Code == "D2"));
                // The argument is a SQL condition, so only P's row comes back.
                List<CQueryData> specs = WELREVELQueryClass.QuerySpec("SPECIALITY_CODE = 'P'");
                Assert.Equal("Process", Assert.Single(specs).Name);
                WELREVELQueryClass.CloseDataBase();
            }
        }

        [Fact]
        public void DocTypesAndPBSNamesComeFromTheirLookupColumns()
        {
            using (TestDb db = new TestDb())
            {
                // DWG is inserted twice and must come back once; COLUMN_NAME decides whether a row
                // is a document type or a PBS name.
                TestDb.Exec(db.Erp, "insert into CUX_CAD_LOOKUP_VALUES_V (LOOKUP_CODE, MEANING, COLUMN_NAME) values "
                    + "('DWG', 'Drawing', 'DOC_TYPE_CODE'), ('DWG', 'Drawing', 'DOC_TYPE_CODE'), ('A1', 'Area one', 'PBS_NUMBER')");
                Assert.True(WELREVELQueryClass.InitDateBase());
                CDocTypeInfo docType = Assert.Single(WELREVELQueryClass.GetDocTypeNameListInfo());
                Assert.Equal("DWG", docType.DocTypeCode);
                Assert.Equal("Drawing", docType.DcoTypeName);
                CPBSNameIfo pbs = Assert.Single(WELREVELQueryClass.GetPBSNameListInfo());
                Assert.Equal("A1", pbs.PBSCode);
                Assert.Equal("Area one", pbs.PBSName);
                WELREVELQueryClass.CloseDataBase();
            }
        }

        [Fact]
        public void UserNamesAreFoundByJobNumberAndById()
        {
            using (TestDb db = new TestDb())
            {
                TestDb.Exec(db.Erp, "insert into CUX_CAD_PEOPLE_V (PERSON_ID, EMPLOYEE_NUMBER, FULL_NAME, PINYIN_NAME) values (42, 'E042', '张三', 'zhangsan')");
                Assert.True(WELREVELQueryClass.InitDateBase());
                Assert.Equal("张三", WELREVELQueryClass.GetUserNameByNumber("E042"));
                Assert.Equal("zhangsan", WELREVELQueryClass.GetUserPinyinNameByNumber("E042"));
                // The English-name lookups are expected to give the pinyin column, whether
                // searched by number or by id.
                Assert.Equal("zhangsan", WELREVELQueryClass.GetUserEnglishNameByNumber("E042"));
                Assert.Equal("张三", WELREVELQueryClass.GetUserNameById(42));
                Assert.Equal("zhangsan", WELREVELQueryClass.GetUserPinyinNameById(42));
                Assert.Equal("zhangsan", WELREVELQueryClass.GetUserEnglishNameById(42));
                // An unknown job number gives an empty string rather than null.
                Assert.Equal("", WELREVELQueryClass.GetUserNameByNumber("nobody"));
                WELREVELQueryClass.CloseDataBase();
            }
        }
    }
}
