/*
 * Tests the download classes that copy ERP rows into the local database, reading the ERP side
 * through the database link that Connect creates. Rows are written with a past timestamp, a
 * download runs, and the local _T tables are read back. Then some ERP rows change with a timestamp
 * a day ahead and others change without one, and a second download must pick up only the first
 * kind. Material and project downloads run on a worker whose CRunProcess WaitForEnd polls; the
 * people download is asserted on straight after its call. The last test shows a failing download
 * in FormProgress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using melviFen.Dlg;
using melviFen.ProjBussiness;
using Xunit;

namespace Tests
{
    /// <summary>The downloads and FormProgress on ERP rows written here, copied through ERPLINK.</summary>
    public class DownloadTests
    {
        /// <summary>
        /// Old is a fixed timestamp in the past. Later is an SQLite expression one day after local
        /// now, so a row stamped with it is newer than any earlier load, while a row changed but
        /// left at Old is not.
        /// </summary>
        const string Old = "'2024-01-01 00:00:00'", Later = "datetime('now', 'localtime', '+1 day')";

        /// <summary>
        /// Gives an open TestDb with both connections up and the link made, which every download
        /// here needs; the caller disposes it.
        /// </summary>
        static TestDb Connect()
        {
            TestDb db = new TestDb();
            Assert.True(zallaNo.Common.TDBOperate.InitDBConntion());
            Assert.True(DataLoadedInfo.CreateDBLink());
            return db;
        }

        /// <summary>
        /// Polls every 20 ms until the worker reports eFinished or eOccurException. After 30
        /// seconds it gives up and returns whatever state the worker has, so a stuck download fails
        /// the caller's assertion instead of hanging.
        /// </summary>
        static EProcessState WaitForEnd(CRunProcess process)
        {
            DateTime limit = DateTime.Now.AddSeconds(30);
            while (process.ProcessState != EProcessState.eFinished && process.ProcessState != EProcessState.eOccurException && DateTime.Now < limit)
                Thread.Sleep(20);
            return process.ProcessState;
        }

        /// <summary>
        /// Joins the first column of every row with commas. For example, rows 11 and 111 give
        /// "11,111", and no rows give an empty string.
        /// </summary>
        static string Column(string file, string sql)
        {
            return string.Join(",", TestDb.Rows(file, sql).Select(r => Convert.ToString(r[0])));
        }

        /// <summary>
        /// Writes a group tree of 1 over 11 over 111, plus a separate root 2. Items 100 and 101 go
        /// in 11, 110 in 111 and 200 in 2. Group 11 gets one attribute group and one attribute, and
        /// item 100 gets one value. Every row is stamped Old.
        /// </summary>
        static void WriteMaterials(TestDb db)
        {
            TestDb.Exec(db.Erp, "insert into CUX_CAD_ITEM_CATALOG_GROUPS_V (ITEM_CATALOG_GROUP_ID, CATALOG_CATEGORY, PARENT_CATALOG_GROUP_ID, LAST_UPDATE_DATE, ENABLED_FLAG) values " +
                "(1, 'Valves', null, " + Old + ", 'Y'), (11, 'Gate valves', 1, " + Old + ", 'Y'), (111, 'Small gate valves', 11, " + Old + ", 'Y'), (2, 'Pipes', null, " + Old + ", 'Y');" +
                "insert into CUX_CAD_ITEMS_V (INVENTORY_ITEM_ID, DESCRIPTION, ITEM_CATALOG_GROUP_ID, LAST_UPDATE_DATE) values " +
                "(100, 'DN50', 11, " + Old + "), (101, 'DN80', 11, " + Old + "), (110, 'DN15', 111, " + Old + "), (200, 'Pipe', 2, " + Old + ");" +
                "insert into CUX_CAD_CATALOG_ATTR_GROUPS_V (ASSOCIATION_ID, CLASSIFICATION_CODE, ATTR_GROUP_ID, LAST_UPDATE_DATE) values (500, 11, 50, " + Old + ");" +
                "insert into CUX_CAD_ITEM_ATTRIBUTES_V (ATTRIBUTE_GROUP_ID_GUI, USER_ATTRIBUTE_ID, ATTRIBUTE_NAME, LAST_UPDATE_DATE) values (50, 51, 'DN', " + Old + ");" +
                "insert into CUX_CAD_ITEM_ATTR_VALUES_V (ROW_ID, INVENTORY_ITEM_ID, USER_ATTRIBUTE_VALUE, LAST_UPDATE_DATE) values ('r1', 100, '50', " + Old + ")");
        }

        /// <summary>
        /// Loads the groups under parentGroupId from the ERP side and starts the worker; the
        /// returned download lets the caller poll LoadedProcess.
        /// </summary>
        static CDownLoadMaterielData StartMaterials(long parentGroupId)
        {
            CDownLoadMaterielData download = new CDownLoadMaterielData();
            download.LoadedGroupList = download.ErpMaterielGroupManager.GetChildMeterielGroupForParent(parentGroupId);
            Assert.Equal(EProcessState.eNoTask, download.LoadedProcess.ProcessState); // made before the worker thread would make its own
            Assert.True(download.CreateProcessForLoadingDataFromErp());
            return download;
        }

        [Fact]
        public void MaterialsOfTheGroupsUnderAParentAreCopiedWithSubGroupsThenOnlyChangedItems()
        {
            using (TestDb db = Connect())
            {
                WriteMaterials(db);
                // For parent 1, groups 11 and 111 are copied, but neither 1 itself nor root 2.
                // Only the items of those groups arrive, 100, 101 and 110, not 200.
                Assert.Equal(EProcessState.eFinished, WaitForEnd(StartMaterials(1).LoadedProcess));
                Assert.Equal("11,111", Column(db.Local, "select ITEM_CATALOG_GROUP_ID from CUX_CAD_ITEM_CATALOG_GROUPS_T order by 1"));
                Assert.Equal("DN50,DN80,DN15", Column(db.Local, "select DESCRIPTION from CUX_CAD_ITEMS_T order by INVENTORY_ITEM_ID"));
                Assert.Equal("500", Column(db.Local, "select ASSOCIATION_ID from CUX_CAD_CATALOG_ATTR_GROUPS_T"));
                Assert.Equal("51", Column(db.Local, "select USER_ATTRIBUTE_ID from CUX_CAD_ITEM_ATTRIBUTES_T"));
                Assert.Equal("50", Column(db.Local, "select USER_ATTRIBUTE_VALUE from CUX_CAD_ITEM_ATTR_VALUES_T"));

                // Item 100 changes with a Later stamp, item 101 changes but keeps Old, and the
                // attribute value changes while keeping Old.
                TestDb.Exec(db.Erp, "update CUX_CAD_ITEMS_V set DESCRIPTION = 'DN50 PN16', LAST_UPDATE_DATE = " + Later + " where INVENTORY_ITEM_ID = 100;" +
                    "update CUX_CAD_ITEMS_V set DESCRIPTION = 'unseen' where INVENTORY_ITEM_ID = 101; update CUX_CAD_ITEM_ATTR_VALUES_V set USER_ATTRIBUTE_VALUE = '50/16'");
                Assert.Equal(EProcessState.eFinished, WaitForEnd(StartMaterials(1).LoadedProcess));
                // Only item 100's new description arrives; DN80 stays, so the unstamped change is
                // not copied.
                Assert.Equal("DN50 PN16,DN80,DN15", Column(db.Local, "select DESCRIPTION from CUX_CAD_ITEMS_T order by INVENTORY_ITEM_ID"));
                // The attribute value is expected to arrive even though its own stamp stayed Old.
                Assert.Equal("50/16", Column(db.Local, "select USER_ATTRIBUTE_VALUE from CUX_CAD_ITEM_ATTR_VALUES_T"));
            }
        }

        /// <summary>
        /// Collects a customer's projects by walking its project sets, then their parent projects,
        /// then each parent's child projects.
        /// </summary>
        static List<CProject> CustomerProjects(CProjectManager erp, long customerId)
        {
            List<CProject> projects = new List<CProject>();
            foreach (CProjectSet set in erp.GetProjectedSetByCustomId(customerId))
                foreach (CParentProject parent in erp.GetParentProjectsForProjectSet(set))
                    projects.AddRange(erp.GetChildProjectsForParent(parent));
            return projects;
        }

        static void DownloadProjects(long customerId)
        {
            CDownLoadBPSData download = new CDownLoadBPSData();
            download.LoadedGroupList = CustomerProjects(download.ErpProjectManager, customerId);
            // Customer 7 owns 901 and 903 in set S1, 903 having no parent project, while 950
            // belongs to customer 8. The ids are sorted so that the check does not depend on the
            // walk order.
            Assert.Equal("901,903", string.Join(",", download.LoadedGroupList.Select(p => p.Id).OrderBy(id => id)));
            CRunProcess process = download.LoadedProcess; // made before the worker thread would make its own
            Assert.True(download.CreateProcessForLoadingDataFromErp());
            Assert.Equal(EProcessState.eFinished, WaitForEnd(process));
        }

        [Fact]
        public void ProjectsOfACustomerAreCopiedWithDeliverablesAndPbsThenOnlyChangedOnes()
        {
            using (TestDb db = Connect())
            {
                TestDb.Exec(db.Erp, "insert into CUX_CAD_PROJECTS_V (PROJECT_ID, NAME, PROJECT_SET, PARENT_PROJECT_ID, CUSTOMER_ID, LAST_UPDATE_DATE) values " +
                    "(901, 'Unit 1', 'S1', 900, 7, " + Old + "), (903, 'Site', 'S1', null, 7, " + Old + "), (950, 'Other', 'S9', null, 8, " + Old + ");" +
                    "insert into CUX_CAD_DELIVERABLES_V (PROJECT_ID, PROJ_ELEMENT_ID, DLV_NUMBER, DLV_NAME, LAST_UPDATE_DATE) values " +
                    "(901, 5001, 'D-1', 'Layout', " + Old + "), (901, 5001, 'D-2', 'Section', " + Old + "), (901, 5002, 'D-3', 'Isometric', " + Old + "), (950, 5900, 'D-9', 'Other', " + Old + ");" +
                    "insert into CUX_CAD_PROJECT_PBS_V (EXTENSION_ID, PROJECT_ID, ASSEMBLY_ITEM_GUID, STRUCTURE_TYPE_NAME, STRUCT_NAME, LAST_UPDATE_DATE) values (1, 901, 'G-A', 'PBS', 'Main', " + Old + ");" +
                    "insert into CUX_CAD_PBS_STRUCTURES_V (PARENT_ITEM_GUID, COMPONENT_ITEM_GUID, STRUCTURE_TYPE_NAME, STRUCT_NAME) values " +
                    "('G-A', 'G-B', 'PBS', 'Main'), ('G-B', 'G-C', 'PBS', 'Main'), ('G-X', 'G-Y', 'PBS', 'Main')");
                // The first run copies everything belonging to 901 and 903.
                DownloadProjects(7);
                Assert.Equal("901,903", Column(db.Local, "select PROJECT_ID from CUX_CAD_PROJECTS_T order by 1"));
                // D-9 of project 950 stays out.
                Assert.Equal("Layout,Section,Isometric", Column(db.Local, "select DLV_NAME from CUX_CAD_DELIVERABLES_T order by DLV_NUMBER"));
                Assert.Equal("G-A", Column(db.Local, "select ASSEMBLY_ITEM_GUID from CUX_CAD_PROJECT_PBS_T"));
                // The structure is followed from 901's assembly G-A, first G-A to G-B and then G-B
                // to G-C. G-X to G-Y is not reached and stays out.
                Assert.Equal("G-B,G-C", Column(db.Local, "select COMPONENT_ITEM_GUID from CUX_CAD_PBS_STRUCTURES_T order by 1"));

                // D-1 changes with a Later stamp and D-3 changes keeping Old. The PBS header of
                // 901 gets a Later stamp, and a new link from G-C to G-D is added that has no
                // stamp of its own.
                TestDb.Exec(db.Erp, "update CUX_CAD_DELIVERABLES_V set DLV_NAME = 'Layout B', LAST_UPDATE_DATE = " + Later + " where DLV_NUMBER = 'D-1';" +
                    "update CUX_CAD_DELIVERABLES_V set DLV_NAME = 'unseen' where DLV_NUMBER = 'D-3'; update CUX_CAD_PROJECT_PBS_V set LAST_UPDATE_DATE = " + Later + ";" +
                    "insert into CUX_CAD_PBS_STRUCTURES_V (PARENT_ITEM_GUID, COMPONENT_ITEM_GUID, STRUCTURE_TYPE_NAME, STRUCT_NAME) values ('G-C', 'G-D', 'PBS', 'Main')");
                // G-C also stands in another structure, which the download of Main leaves alone.
                TestDb.Exec(db.Local, "insert into CUX_CAD_PBS_STRUCTURES_T (PARENT_ITEM_GUID, COMPONENT_ITEM_GUID, STRUCTURE_TYPE_NAME, STRUCT_NAME) values ('G-Q', 'G-C', 'PBS', 'Other')");
                DownloadProjects(7);
                // D-1's new name arrives, and D-3's unstamped one does not.
                Assert.Equal("Layout B,Section,Isometric", Column(db.Local, "select DLV_NAME from CUX_CAD_DELIVERABLES_T order by DLV_NUMBER"));
                // G-D arrives on the second run, in which the only stamped change on the PBS side
                // is the header's.
                Assert.Equal("G-B,G-C,G-D", Column(db.Local, "select COMPONENT_ITEM_GUID from CUX_CAD_PBS_STRUCTURES_T where STRUCT_NAME = 'Main' order by 1"));
                // The row of structure Other survives, although it shares component G-C with Main.
                Assert.Equal("G-Q", Column(db.Local, "select PARENT_ITEM_GUID from CUX_CAD_PBS_STRUCTURES_T where STRUCT_NAME = 'Other'"));
            }
        }

        [Fact]
        public void PeopleDepartmentsSpecialitiesAndLookupsAreCopiedThenOnlyChangedOnes()
        {
            using (TestDb db = Connect())
            {
                TestDb.Exec(db.Erp, "insert into CUX_CAD_ORGANIZATION_V (ORGANIZATION_ID, NAME, LAST_UPDATE_DATE) values (10, 'Design', " + Old + ");" +
                    "insert into CUX_CAD_PEOPLE_V (PERSON_ID, FULL_NAME, ORGANIZATION_ID, LAST_UPDATE_DATE) values (1, 'Ann', 10, " + Old + "), (2, 'Bob', 10, " + Old + "), (3, 'Cy', 20, " + Old + ");" +
                    "insert into CUX_CAD_SPECIALITY_V (SPECIALITY_CODE, SPECIALITY_NAME, LAST_UPDATE_DATE) values ('E', 'Electric', " + Old + ");" +
                    "insert into CUX_CAD_LOOKUP_VALUES_V (LOOKUP_CODE, MEANING, ERP_LOOKUP_TYPE, LAST_UPDATE_DATE) values ('Y', 'Yes', 'YES_NO', " + Old + "), ('Y', 'Year', 'PERIOD', " + Old + ")");
                // The asserts follow this call directly, with no wait on a worker.
                new CDownLoadPOSData().DownLoadDataFromErpServer();
                // Cy is copied even though department 20 has no row.
                Assert.Equal("Ann,Bob,Cy", Column(db.Local, "select FULL_NAME from CUX_CAD_PEOPLE_T order by PERSON_ID"));
                Assert.Equal("Design", Column(db.Local, "select NAME from CUX_CAD_ORGANIZATION_T"));
                Assert.Equal("Electric", Column(db.Local, "select SPECIALITY_NAME from CUX_CAD_SPECIALITY_T"));
                // Both lookups share code Y but differ in ERP_LOOKUP_TYPE, and both are kept.
                Assert.Equal("Year,Yes", Column(db.Local, "select MEANING from CUX_CAD_LOOKUP_VALUES_T order by 1"));
                // The download records a last-loaded time.
                Assert.NotEqual(DateTime.MinValue, DataLoadedInfo.GetDateTimeOnLastLoaded());

                // Ann and the YES_NO lookup change with Later stamps, while Cy changes keeping
                // Old.
                TestDb.Exec(db.Erp, "update CUX_CAD_PEOPLE_V set FULL_NAME = 'Anna', LAST_UPDATE_DATE = " + Later + " where PERSON_ID = 1;" +
                    "update CUX_CAD_PEOPLE_V set FULL_NAME = 'unseen' where PERSON_ID = 3;" +
                    "update CUX_CAD_LOOKUP_VALUES_V set MEANING = 'Yes!', LAST_UPDATE_DATE = " + Later + " where ERP_LOOKUP_TYPE = 'YES_NO'");
                new CDownLoadPOSData().DownLoadDataFromErpServer();
                // Anna arrives, and Cy keeps its old name.
                Assert.Equal("Anna,Bob,Cy", Column(db.Local, "select FULL_NAME from CUX_CAD_PEOPLE_T order by PERSON_ID"));
                // Only the YES_NO row changes; the PERIOD row with the same code stays Year.
                Assert.Equal("Year,Yes!", Column(db.Local, "select MEANING from CUX_CAD_LOOKUP_VALUES_T order by 1"));
            }
        }

        [Fact]
        public void FormProgressShowsAFailedDownloadAtItsPercentAndClosesWithTheMessage()
        {
            using (TestDb db = Connect())
            {
                WriteMaterials(db);
                // The root groups and their sub-groups are 1, 2, 11, 111: the second one fails.
                TestDb.Exec(db.Local, "create trigger refuse before insert on CUX_CAD_ITEMS_T when new.ITEM_CATALOG_GROUP_ID = 2 begin select raise(abort, 'refused'); end");
                // Finishing one group of four before the failure gives 1/4 × 100 = 25 percent.
                // Both the progress bar and the process must report this value.
                CDownLoadMaterielData download = StartMaterials(CMaterielGroup.G_RootID);
                List<string> boxes = new List<string>();
                // The closer timer ticks inside the modal loop of ShowDialog. It records and
                // closes every other open form, such as a message box, and after 30 seconds it
                // closes the progress form so that the test cannot hang.
                using (FormProgress form = new FormProgress(download.LoadedProcess))
                using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    DateTime limit = DateTime.Now.AddSeconds(30);
                    closer.Tick += delegate
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                        {
                            boxes.Add(open.Text);
                            open.Close();
                        }
                        if (DateTime.Now > limit) form.Close();
                    };
                    closer.Start();
                    // ShowDialog returns when the progress form closes, either by itself or
                    // through the timer's limit.
                    form.ShowDialog();
                    // The bar stays at the percent reached before the failure.
                    Assert.Equal(25, form.progressBarComm.Value);
                }
                Assert.Equal(EProcessState.eOccurException, download.LoadedProcess.ProcessState);
                Assert.Equal(25, download.LoadedProcess.TaskFinishedPercent);
                Assert.Equal("在本次下载数据过程中，发生异常，数据下载未能完成！", download.LoadedProcess.TaskDescription);
                // Exactly one message box was shown, with this caption.
                Assert.Equal(new[] { "提示信息" }, boxes);
            }
        }
    }
}
