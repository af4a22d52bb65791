/*
 * Exercises the query dialogs of WELREVELQueryClass on ERP rows written into the test files. Each
 * test seeds the views and calls InitDateBase. It then hands a dialog call to Drive, together with
 * steps that find controls by name, select tree nodes, check list contents and then close the form
 * or press the select button. The Show methods return nothing, so they are wrapped to return 0.
 * The Get methods return the ListViewItem chosen before the dialog closed. Each dialog is driven
 * twice: once to check its lists and once to choose a row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TelvaRio;
using Xunit;

namespace Tests
{
    /// <summary>The query API's dialogs, each driven by a timer while it is shown.</summary>
    public class DialogTests : Dialogs
    {
        /// <summary>
        /// Looks the button up by its key among toolStrip1's items and clicks it as a user would.
        /// If the control is not there yet, the step throws, and Drive retries it on the next tick.
        /// </summary>
        static void Click(Form form, string button)
        {
            Find<ToolStrip>(form, "toolStrip1").Items[button].PerformClick();
        }

        /// <summary>
        /// Gives every sub-item's text in column order. The first entry is the item's own text,
        /// because a ListView item's first sub-item is the item itself.
        /// </summary>
        static string[] Texts(ListViewItem item)
        {
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        [Fact]
        public void UserDialogListsADepartmentsPeopleAndGetUserInfoReturnsTheChosenOne()
        {
            using (TestDb db = new TestDb())
            {
                // Two departments, one speciality and three people. The second department holds
                // two people, and the last of them has no speciality and no English name.
                TestDb.Exec(db.Erp, "insert into CUX_CAD_ORGANIZATION_V (ORGANIZATION_ID, ORGANIZATION_NUMBER, NAME) values (1, 'D1', 'Civil'), (2, 'D2', 'Piping');"
                    + "insert into CUX_CAD_SPECIALITY_V (SPECIALITY_CODE, SPECIALITY_NAME) values ('P', 'Process');"
                    + "insert into CUX_CAD_PEOPLE_V (PERSON_ID, EMPLOYEE_NUMBER, FULL_NAME, ORGANIZATION_ID, SPECIALITY, PINYIN_NAME, ENGLISH_NAME) values "
                    + "(1, 'E001', '张三', 1, 'P', 'zhangsan', 'Zhang San'), (2, 'E002', '李四', 2, 'P', 'lisi', 'Li Si'), (3, 'E003', '王五', 2, null, 'wangwu', null)");
                // Opens the connections that the dialogs query through.
                Assert.True(WELREVELQueryClass.InitDateBase());
                Drive(() => { WELREVELQueryClass.ShowUserDataQuery(); return 0; }, form =>
                {
                    TreeView depts = Find<TreeView>(form, "treeViewDept");
                    Assert.Equal(new[] { "Civil", "Piping" }, depts.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // Setting SelectedNode fills the user list with that department's people, so
                    // choosing Piping lists E002 and E003.
                    depts.SelectedNode = depts.Nodes[1];
                    ListView people = Find<ListView>(form, "listViewUser");
                    // The first six columns are employee number, full name, pinyin, English name,
                    // speciality name and speciality code.
                    Assert.Equal(new[] { "E002", "李四", "lisi", "Li Si", "Process", "P" }, Texts(people.Items[0]).Take(6));
                    // A person without a speciality is still listed.
                    Assert.Equal("E003", people.Items[1].Text);
                    // Closing the form ends ShowUserDataQuery; with every step done, Drive has
                    // nothing left to close.
                    form.Close();
                });
                ListViewItem chosen = Drive(() => WELREVELQueryClass.GetUserInfo(), form =>
                {
                    TreeView depts = Find<TreeView>(form, "treeViewDept");
                    depts.SelectedNode = depts.Nodes[1];
                    Find<ListView>(form, "listViewUser").Items[1].Selected = true;
                    // The select button closes the dialog and makes GetUserInfo return the
                    // selected row.
                    Click(form, "toolButSele");
                });
                // Comparing the whole array means the returned item carries exactly these three
                // texts.
                Assert.Equal(new[] { "E003", "王五", "wangwu" }, Texts(chosen));
            }
        }

        [Fact]
        public void ProjectDialogListsAProjectsDeliverablesAndGetProjMapInfoReturnsTheChosenOne()
        {
            using (TestDb db = new TestDb())
            {
                // Two projects under the same customer, project set and parent project, with two
                // deliverables for P100 and one for P200.
                TestDb.Exec(db.Erp, "insert into CUX_CAD_PROJECTS_V (PROJECT_ID, PROJECT_NUMBER, NAME, LONG_NAME, CUSTOMER_NAME, CUSTOMER_NUMBER, PROJECT_SET, "
                    + "PARENT_PROJECT_NUMBER, PARENT_PROJECT_NAME, REGION, ENGLISH_SHORT_NAME, ENGLISH_LONG_NAME) values "
                    + "(100, 'P100', 'Plant', 'Plant long', 'Acme', 'C-7', 'SetA', 'PP', 'Parent', 'East', 'PL', 'Plant Long'),"
                    + "(200, 'P200', 'Port', 'Port long', 'Acme', 'C-7', 'SetA', 'PP', 'Parent', 'West', 'PO', 'Port Long');"
                    + "insert into CUX_CAD_DELIVERABLES_V (PROJECT_NUMBER, PROJECT_NAME, PROJECT_ID, DLV_NUMBER, DLV_NAME, PROJ_ELEMENT_ID, ELEMENT_NUMBER, DLVR_TYPE_ID, "
                    + "TASK_TYPE, SPECIALITY_NAME, SPECIALITY_CODE, DEPT_NAME, DEPT_NUMBER, PBS_NUMBER, PBS_NAME, DOC_TYPE_CODE, DOC_TYPE) values "
                    + "('P100', 'Plant', 100, 'DLV-1', 'Layout', 5, 'T1', 3, 'Design', 'Process', 'P', 'Civil', 'D1', 'A1', 'Area one', 'DWG', 'Drawing'),"
                    + "('P100', 'Plant', 100, 'DLV-2', 'Piping plan', 6, 'T2', 3, 'Design', 'Piping', 'I', 'Pipes', 'D2', 'A2', 'Area two', 'ISO', 'Isometric'),"
                    + "('P200', 'Port', 200, 'DLV-3', 'Quay', 7, 'T3', 3, 'Design', 'Civil', 'C', 'Civil', 'D1', 'A3', 'Area three', 'DWG', 'Drawing')");
                Assert.True(WELREVELQueryClass.InitDateBase());
                // Walks the project tree: the first two levels are expanded, and the third holds
                // the parent project. Under it, the projects are keyed by project number, so P100
                // is found by key rather than by position.
                Action<Form> openPlant = form =>
                {
                    TreeView projects = Find<TreeView>(form, "treeViewProj");
                    projects.Nodes[0].Expand();
                    projects.Nodes[0].Nodes[0].Expand();
                    TreeNode parent = projects.Nodes[0].Nodes[0].Nodes[0];
                    Assert.Equal("Parent", parent.Text);
                    projects.SelectedNode = parent.Nodes["P100"];
                };
                Drive(() => { WELREVELQueryClass.ShowProjMapDataQuery(); return 0; }, form =>
                {
                    openPlant(form);
                    // Only the selected project's deliverables are listed; DLV-3 of P200 is left
                    // out.
                    Assert.Equal(new[] { "DLV-1", "DLV-2" }, Find<ListView>(form, "listViewMap").Items.Cast<ListViewItem>().Select(i => i.Text));
                    form.Close();
                });
                ListViewItem chosen = Drive(() => WELREVELQueryClass.GetProjMapInfo(), form =>
                {
                    openPlant(form);
                    Find<ListView>(form, "listViewMap").Items[1].Selected = true;
                    Click(form, "toolButSele");
                });
                // The returned item holds the deliverable's number and name, its project,
                // speciality, department, PBS and document type. It then holds the project's
                // English short name and customer name, which come from the projects view rather
                // than the deliverables view.
                Assert.Equal(new[] { "DLV-2", "Piping plan", "P100", "Plant", "Piping", "I", "Pipes", "D2", "A2", "Area two", "ISO", "Isometric", "PL", "Acme" }, Texts(chosen));
            }
        }

        [Fact]
        public void MaterialDialogPagesAGroupsItemsFiftyAtATimeAndShowsTheChosenItemsProperties()
        {
            using (TestDb db = new TestDb())
            {
                // 55 items in the group 泵, written in descending id order; the property rows of item 51 and of item 52.
                TestDb.Exec(db.Erp, "insert into CUX_CAD_ITEM_CATALOG_GROUPS_V (ITEM_CATALOG_GROUP_ID, CATALOG_CATEGORY, PARENT_CATALOG_GROUP_ID) values (1, '设备', null), (2, '泵', 1);"
                    + "with recursive n(i) as (select 55 union all select i - 1 from n where i > 1) "
                    + "insert into CUX_CAD_ITEMS_V (INVENTORY_ITEM_ID, ITEM_NUMBER, DESCRIPTION, PRIMARY_UNIT_OF_MEASURE, ITEM_TYPE, ITEM_CATALOG_GROUP_ID, CATALOG_CATEGORY, GUID, ITEM_VERSION) "
                    + "select 1000 + i, 'IT' || i, 'Pump ' || i, 'EA', '设备', 2, '泵', 'g' || i, 'A' from n;"
                    + "insert into CUX_CAD_ITEM_ATTR_VALUES_V (INVENTORY_ITEM_ID, ITEM_CATALOG_GROUP_ID, ATTRIBUTE_NAME, ATTRIBUTE_GROUP_ID, USER_ATTRIBUTE_NAME, USER_GROUP_NAME, USER_ATTRIBUTE_VALUE, GUID) values "
                    + "(1051, 2, 'HEAD', 7, '扬程', '性能', '20', 'g51'), (1051, 2, 'FLOW', 7, '流量', '性能', '10', 'g51'), (1052, 2, 'FLOW', 7, '流量', '性能', '99', 'g52');"
                    + "insert into CUX_CAD_ITEM_ATTRIBUTES_V (ATTRIBUTE_GROUP_ID_GUI, SEQUENCE_GUI, ATTRIBUTE_NAME, DATA_TYPE) values (7, 1, 'FLOW', 'N'), (7, 2, 'HEAD', 'N')");
                Assert.True(WELREVELQueryClass.InitDateBase());
                Drive(() => { WELREVELQueryClass.ShowMaterielDataQuery(); return 0; }, form =>
                {
                    TreeView groups = Find<TreeView>(form, "treeViewCatalog");
                    // The root group is selected first, and its child is then found among the
                    // root's nodes by its text.
                    groups.SelectedNode = groups.Nodes[0];
                    groups.SelectedNode = groups.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "泵");
                    ListView items = Find<ListView>(form, "listViewMateri");
                    // 55 items at 50 to a page leave 50 on the first page.
                    Assert.Equal(50, items.Items.Count);
                    // Pump 1 comes first although the rows were written from 55 down, so the list
                    // does not follow insertion order.
                    Assert.Equal("Pump 1", items.Items[0].Text);
                    Click(form, "toolButNext");
                    // The second page holds the remaining five. A sort by text would end with Pump
                    // 55, 6, 7, 8, 9, so the order here is numeric.
                    Assert.Equal(new[] { "Pump 51", "Pump 52", "Pump 53", "Pump 54", "Pump 55" }, items.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // The page label reports the second of two pages, since 55 items need two
                    // pages of 50.
                    Assert.Equal("第2/2页", Find<ToolStrip>(form, "toolStrip1").Items["toolLabelPage"].Text);
                    // Selecting Pump 51, whose id is 1051, fills the property tree with that
                    // item's values only; item 1052's value 99 does not appear.
                    items.Items[0].Selected = true;
                    // The attribute group row comes first with no value, then its attributes in
                    // SEQUENCE_GUI order, FLOW before HEAD, although HEAD was written first. Rows
                    // with fewer than three sub-items show an empty value.
                    Assert.Equal(new[] { "性能|", "流量|10", "扬程|20" },
                        Find<TreeListView>(form, "treeListViewProperty").GetVisibleItems().Select(i => i.Text + "|" + (i.SubItems.Count > 2 ? i.SubItems[2].Text : "")));
                    form.Close();
                });
            }
        }
    }
}
