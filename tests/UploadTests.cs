/*
 * Uploads a PBS XML file into the cux tables with CUploadPBSData and checks the rows it leaves,
 * seeded with local names and earlier ERP rows. A second test runs the example program's upload
 * command on a missing file. A WinForms timer closes the forms there, so each modal loop ends and
 * Main returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brareDor;
using Xunit;

namespace Tests
{
    /// <summary>The upload of a PBS XML file, and the example's dialog around it.</summary>
    public class UploadTests
    {
        // Under a node N that is not sent: c1 (cache 1, its ITEM with two groups), c2 (cache 0,
        // filled from the local PBS row), c3 (no cache, no structure), c4 (already PROCESSED in ERP).
        const string Xml = @"<WELREVEL><SGTS><SGT>
  <folio number='MAP-1'><properties>
    <property key='cuxFolioDesignDeptCode' value='ORG1'/><property key='cuxFolioDesignSpecCode' value='DEP1'/><property key='xPBSCode' value='PL1'/>
  </properties></folio>
  <ITEMS>
    <ITEM itm_guid='g1' itm_id='' str_type='T' str_name='S1' itm_name='Pump' itm_description='Pump 2t' uom='EA' bas_id='500' itm_cgroup_id='60' version='A' status='I'>
      <GROUPS><GROUP grp_id='7'><ATTRIBUTE att_id='71' value='10'/><ATTRIBUTE att_id='72' value='20'/></GROUP>
        <GROUP grp_id='8'><ATTRIBUTE att_id='81' value='steel'/></GROUP></GROUPS>
    </ITEM>
  </ITEMS>
  <PBSS><PBS>
    <COMPONENT com_guid='c0' itm_guid='g0' itm_id='100' str_type='T' str_name='R' quantity='1' uom='EA' cache='0' version='' status='N'>
      <COMPONENT com_guid='c1' itm_guid='g1' itm_id='' str_type='T' str_name='S1' quantity='2' uom='EA' cache='1' version='A' status='I'/>
      <COMPONENT com_guid='c2' itm_guid='g2' itm_id='102' str_type='T' str_name='S2' quantity='3' uom='EA' cache='0' version='' status='M'/>
      <COMPONENT com_guid='c3' itm_guid='g3' itm_id='103' str_type='' str_name='' quantity='4' uom='EA' cache='' version='' status='D'/>
      <COMPONENT com_guid='c4' itm_guid='g4' itm_id='104' str_type='T' str_name='S4' quantity='5' uom='EA' cache='0' version='' status='M'/>
    </COMPONENT>
  </PBS></PBSS>
</SGT></SGTS></WELREVEL>";

        /// <summary>
        /// The upload runs twice, once from each constructor, and rows are read back with Lines.
        /// </summary>
        [Fact]
        public void ChangedNodesAndCachedItemAttributesGoUpAsNewRowsOfOneBatch()
        {
            using (TestDb db = new TestDb())
            {
                // Setting nextval to 41 gives this run batch 41 and the rerun batch 42.
                TestDb.Exec(db.Erp, "update cux_cad_batch_id_s set nextval = 41");
                // The local rows give c2 its bill sequence 900 and department, and give item 500's
                // attributes 71 and 72 their names.
                TestDb.Exec(db.Local, @"insert into CUX_CAD_PBS_STRUCTURES_T (GUID, COMPONENT_ITEM_GUID, STRUCTURE_TYPE_NAME, STRUCT_NAME, BILL_SEQUENCE_ID, DEPT_DESC)
                    values ('c2', 'g2', 'T', 'S2', 900, 'Design');
                    insert into CUX_CAD_ITEM_ATTR_VALUES_T (INVENTORY_ITEM_ID, ATTRIBUTE_GROUP_ID, USER_ATTRIBUTE_ID, ATTRIBUTE_NAME, USER_ATTRIBUTE_NAME, USER_GROUP_NAME)
                    values (500, 7, 71, 'LEN', 'Length', 'Size'), (500, 7, 72, 'WID', 'Width', 'Size')");
                // Earlier cux rows: c4 already PROCESSED in batch 5, c2 still NEW in batch 6, and
                // a PROCESSED value for g1's attribute 81.
                TestDb.Exec(db.Cux, @"insert into CUX_CAD_PBS_STRUCTURES_ACT (GUID, COMPONENT_ITEM_GUID, STRUCTURE_TYPE_NAME, STRUCT_NAME, UPLOAD_BATCH_ID, PROCESS_FLAG)
                    values ('c4', 'g4', 'T', 'S4', 5, 'PROCESSED'), ('c2', 'g2', 'T', 'S2', 6, 'NEW');
                    insert into CUX_CAD_ITEM_ATTRIBUTES_ACT (GUID, ATTRIBUTE_GROUP_ID, USER_ATTRIBUTE_ID, USER_ATTRIBUTE_VALUE, UPLOAD_BATCH_ID, PROCESS_FLAG)
                    values ('g1', 8, 81, 'iron', 5, 'PROCESSED')");
                string xml = Path.Combine(db.Dir, "pbs.xml");
                File.WriteAllText(xml, Xml);

                new CUploadPBSData(xml).UpLoadAllPBSNodesToErp();

                // c0 is not sent. c1 to c3 carry batch 41, parent g0, their status as ACTION and
                // the folio's codes. c2 also carries 900 and Design from the local row, and c4's
                // PROCESSED row is left as it was.
                Assert.Equal(new[] { "c1|I|41|NEW|g0|||ORG1|DEP1|MAP-1|PL1", "c2|M|41|NEW|g0|900|Design|ORG1|DEP1|MAP-1|PL1",
                        "c3|D|41|NEW|g0|||ORG1|DEP1|MAP-1|PL1", "c4||5|PROCESSED|||||||" },
                    Lines(db.Cux, @"select GUID, ACTION, UPLOAD_BATCH_ID, PROCESS_FLAG, PARENT_ITEM_GUID, BILL_SEQUENCE_ID, DEPT_DESC,
                        ORGANIZATION_NUMBER, DEPARTMENT_CODE, PIC_NUMBER, PBS_PLACE_NUMBER from CUX_CAD_PBS_STRUCTURES_ACT order by GUID"));
                // Group 7's values arrive with names from the local rows and the base and catalog
                // ids from the ITEM. Group 8's PROCESSED row keeps iron, not the file's steel.
                Assert.Equal(new[] { "7|71|LEN|Length|Size|10|I|500|60|41|NEW", "7|72|WID|Width|Size|20|I|500|60|41|NEW", "8|81||||iron||||5|PROCESSED" },
                    Lines(db.Cux, @"select ATTRIBUTE_GROUP_ID, USER_ATTRIBUTE_ID, ATTRIBUTE_NAME, USER_ATTRIBUTE_NAME, USER_GROUP_NAME, USER_ATTRIBUTE_VALUE,
                        ACTION, BASE_ITEM_ID, ITEM_CATALOG_GROUP_ID, UPLOAD_BATCH_ID, PROCESS_FLAG from CUX_CAD_ITEM_ATTRIBUTES_ACT where GUID = 'g1' order by 1, 2"));
                // The local batch table records the batch number used.
                Assert.Equal(41L, TestDb.Scalar(db.Local, "select BATCH_NUM from CUX_CAD_BATCH_T"));

                // Again, made with the parameterless constructor: each sent row is replaced, c3 too.
                new CUploadPBSData { XmlFile = xml }.UpLoadAllPBSNodesToErp();
                // c2's earlier NEW row and the first run's rows are all replaced by batch 42,
                // while c4 stays at 5.
                Assert.Equal(new[] { "c1|42", "c2|42", "c3|42", "c4|5" }, Lines(db.Cux, "select GUID, UPLOAD_BATCH_ID from CUX_CAD_PBS_STRUCTURES_ACT order by GUID"));
            }
        }

        [Fact]
        public void MissingFileIsReportedWhileTheExampleShowsItsDialogAndNothingIsWritten()
        {
            using (TestDb db = new TestDb())
            {
                // The message box's modal loop runs the timer: it notes the open forms and closes
                // all but the dialog, the first time 100 ms in.
                List<string> seen = new List<string>();
                object rc;
                // A Forms timer ticks on the UI thread, so it runs inside the modal loops of the
                // dialogs and message box.
                using (Timer timer = new Timer { Interval = 100 })
                {
                    timer.Tick += delegate
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        {
                            seen.Add(f.GetType().Name + " " + f.Text + " " + f.Visible);
                            if (!(f is DlgUpLoadProcess)) f.Close();
                        }
                    };
                    timer.Start();
                    // The example's entry point gets the upload command and a missing path; its
                    // return value comes back boxed in rc.
                    rc = Assembly.Load("example").EntryPoint.Invoke(null, new object[] { new[] { "upload", Path.Combine(db.Dir, "missing.xml") } });
                }
                Assert.Equal(0, rc);
                Assert.Contains("DlgUpLoadProcess DlgUpLoadProcess True", seen);
                // A form other than the progress dialog must have been seen visible with the title
                // 提示.
                Assert.Contains(seen, s => s.EndsWith(" 提示 True") && !s.StartsWith("DlgUpLoadProcess"));
                // Every form, the progress dialog included, must be closed when Main returns.
                Assert.Empty(Application.OpenForms);
                Assert.Equal(0L, TestDb.Scalar(db.Cux, "select count(*) from CUX_CAD_PBS_STRUCTURES_ACT"));
                Assert.Equal(0L, TestDb.Scalar(db.Cux, "select count(*) from CUX_CAD_ITEM_ATTRIBUTES_ACT"));
                // The batch row exists, but its number stays DBNull because no upload ran.
                Assert.Equal(System.DBNull.Value, TestDb.Scalar(db.Local, "select BATCH_NUM from CUX_CAD_BATCH_T"));
            }
        }

        static string[] Lines(string file, string sql)
        {
            // Each row's values are joined with "|"; DBNull's ToString is empty, which gives the
            // blank fields in the expected lines.
            return TestDb.Rows(file, sql).Select(r => string.Join("|", r.Select(v => v.ToString()))).ToArray();
        }
    }
}
