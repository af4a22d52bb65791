/*
 * Runs the PBS dialogs against the sample ERP rows and a per-test copy of the sample map. Each
 * test builds a fresh database through Sample, loads a map with OpenMapXML, then hands Drive a
 * call that opens a dialog plus a list of steps that each act on a form. User input is faked by
 * invoking the protected On* handlers through reflection, and trees and rows are found by control
 * name and visible text. WithSelpara swaps the shared selpara.xml around a call and returns what
 * the call left in it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using TelvaRio;
using Xunit;
using zallaNo.CommClass;
using zallaNo.ProjForm;

namespace Tests
{
    /// <summary>The PBS calls: OpenMapXML, FormPBSQuery, SelectMaterialFromPBS, SelectMaterial,
    /// on the README's sample rows (example/sample-erp.sql) and a copy of example/sample-map.xml.</summary>
    public class PBSTests : Dialogs
    {
        /// <summary>
        /// The bctxt folder sits beside the startup folder, not inside it, because the path starts
        /// from the startup path's parent; the file is shared by every test that writes a
        /// selection.
        /// </summary>
        static readonly string Selpara = Path.Combine(Path.GetDirectoryName(Application.StartupPath), "bctxt", "selpara.xml");

        [Fact]
        public void OpenMapXMLAddsTheMapsRowsToThePBSDialog()
        {
            using (TestDb db = Sample())
            {
                // A path that does not exist must give false before the real copy is loaded.
                Assert.False(WELREVELQueryClass.OpenMapXML(Path.Combine(db.Dir, "missing.xml")));
                // A map row whose item is not in the database comes first; the rows after it are still listed.
                string map = Map(db);
                // Replace matches the opening of N-TANK's element, so the extra COMPONENT lands
                // directly before it as an earlier sibling.
                File.WriteAllText(map, File.ReadAllText(map).Replace("<COMPONENT com_guid=\"N-TANK\"",
                    "<COMPONENT com_guid=\"N-GONE\" itm_guid=\"G-GONE\" itm_id=\"9999\" str_type=\"PBS\" str_name=\"P100-PBS\" quantity=\"1\" uom=\"EA\" cache=\"0\" version=\"1\" status=\"I\" /><COMPONENT com_guid=\"N-TANK\""));
                Assert.True(WELREVELQueryClass.OpenMapXML(map));
                string[] rows = null;
                // The rows are captured in the first step, right after OpenTop has selected the
                // top material, so the later query step cannot change what is asserted.
                Drive(() => { WELREVELQueryClass.ShowPBSDataQuery(); return 0; }, OpenTop,
                    f => rows = Tree(f, "treeListViewMaterile").GetVisibleItems().Select(i => i.Text + "|" + i.SubItems[1].Text).ToArray(),
                    f =>
                    {
                        // The top material is deselected, then a query is asked for: nothing to query under.
                        Tree(f, "treeListViewPBS").Items[0].Items[0].Selected = false;
                        // Field and condition are chosen by position, index 1 in each, so a change
                        // in the order of either combo's entries changes what is queried.
                        Find<ComboBox>(f, "comboField").SelectedIndex = 1;
                        Find<ComboBox>(f, "comboCondtion").SelectedIndex = 1;
                        Find<TextBox>(f, "textBoxValue").Text = "PMP-001";
                        // Enter reaches the box through the protected Control.OnKeyDown, as a real
                        // key press would.
                        Raise(Find<TextBox>(f, "textBoxValue"), typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    });
                // Three rows in map order, each with its quantity in the second column; the
                // injected row is absent.
                Assert.Equal(new[] { "Feed pump|2", "Gate valve DN50|4", "Buffer tank|1" }, rows);
            }
        }

        [Fact]
        public void PBSDialogSavesQuantityPropertyAddAndDeleteIntoTheMapFile()
        {
            using (TestDb db = Sample())
            {
                // A second row of the buffer tank's ITEM, deleted at the end: the ITEM stays for the first.
                string map = Map(db), editor = null, added = null;
                // string.Replace inserts N-TANK2 after every element ending in status="I" />, not
                // only the first. It reuses X-TANK, so the buffer tank's ITEM is shared until the
                // last delete.
                File.WriteAllText(map, File.ReadAllText(map).Replace("status=\"I\" />",
                    "status=\"I\" /><COMPONENT com_guid=\"N-TANK2\" itm_guid=\"X-TANK\" itm_id=\"\" str_type=\"PBS\" str_name=\"P100-PBS\" quantity=\"1\" uom=\"EA\" cache=\"1\" version=\"1\" status=\"I\" />"));
                Assert.True(WELREVELQueryClass.OpenMapXML(map));
                // Quantity is edited in column 1 of the material tree, then a property value in
                // column 2 of the property tree, then saved. After that a storage tank is added
                // through the catalog dialog, and both the storage tank and the last buffer tank
                // row are deleted.
                Drive(() => { WELREVELQueryClass.ShowPBSDataQuery(); return 0; }, OpenTop,
                    f => Row(f, "Buffer tank").Selected = true,
                    f => { TextBox box = EditCell(Tree(f, "treeListViewMaterile"), Row(f, "Buffer tank"), 1); editor = box.Text; box.Text = "3"; box.Parent.Focus(); },
                    f => Tree(f, "treeListViewBPSPropery").Items[0].Expand(),
                    f => Row(f, "Material").Selected = true,
                    f =>
                    {
                        // Column 2 is the value column; the KeyUp stands for typing, and moving
                        // focus to the tree is what ends the edit.
                        TextBox box = EditCell(Tree(f, "treeListViewBPSPropery"), Row(f, "Material"), 2);
                        box.Text = "S30408";
                        Raise(box, typeof(Control), "OnKeyUp", new KeyEventArgs(Keys.D8));
                        box.Parent.Focus();
                    },
                    f => Click(f, "toolStripBPSPropery", "toolStripBut_Save"),
                    f => Row(f, "Buffer tank").Selected = true,
                    f => f.BeginInvoke((Action)(() => Click(f, "toolStripMaterile", "toolStripBut_Add"))),
                    f => Find<TreeView>(f, "treeViewCatalog").SelectedNode = Find<TreeView>(f, "treeViewCatalog").Nodes[0],
                    f => Find<TreeView>(f, "treeViewCatalog").SelectedNode = Find<TreeView>(f, "treeViewCatalog").Nodes[0].Nodes[1],
                    f => Find<ListView>(f, "listViewMateri").Items.Cast<ListViewItem>().First(i => i.Text == "Storage tank").Selected = true,
                    f => ((FormMaterielQuery)f).toolButSeleMateri.PerformClick(),
                    f => { Row(f, "Storage tank").Selected = true; added = File.ReadAllText(map); },
                    f => Click(f, "toolStripMaterile", "toolStripBut_Del"),
                    f => Tree(f, "treeListViewMaterile").GetVisibleItems().Last(i => i.Text == "Buffer tank").Selected = true,
                    f => Click(f, "toolStripMaterile", "toolStripBut_Del"));
                // The editor must open on the current quantity, 1, before it is overwritten with
                // 3.
                Assert.Equal("1", editor);
                XmlDocument doc = new XmlDocument();
                // added is the map as it stood after the storage tank was chosen and before either
                // delete.
                doc.LoadXml(added);
                XmlElement tank = (XmlElement)doc.SelectSingleNode("//COMPONENT[@com_guid='N-TANK']");
                XmlElement item = (XmlElement)doc.SelectSingleNode("//ITEM[@bas_id='1005']");
                // The new cached child under N-TANK, with status I, must point at the ITEM whose
                // bas_id is 1005, and that ITEM carries 20 for attribute 71.
                Assert.Equal(item.GetAttribute("itm_guid"), ((XmlElement)tank.SelectSingleNode("COMPONENT[@status='I' and @cache='1']")).GetAttribute("itm_guid"));
                Assert.Equal("20", item.SelectSingleNode("GROUPS/GROUP[@grp_id='7']/ATTRIBUTE[@att_id='71']/@value").Value);
                // The final file: quantity 3 and S30408 survive from the save, N-TANK has no child
                // COMPONENT left, and both the added ITEM and N-TANK2 are gone while X-TANK's ITEM
                // stays.
                doc.Load(map);
                tank = (XmlElement)doc.SelectSingleNode("//COMPONENT[@com_guid='N-TANK']");
                Assert.Equal("3", tank.GetAttribute("quantity"));
                Assert.Null(tank.SelectSingleNode("COMPONENT"));
                Assert.Equal("S30408", doc.SelectSingleNode("//ITEM[@itm_guid='X-TANK']/GROUPS/GROUP[@grp_id='7']/ATTRIBUTE[@att_id='72']/@value").Value);
                Assert.Null(doc.SelectSingleNode("//ITEM[@bas_id='1005']"));
                Assert.Null(doc.SelectSingleNode("//COMPONENT[@com_guid='N-TANK2']"));
            }
        }

        [Fact]
        public void SelectMaterialFromPBSOpensThePlaceAndWritesTheChosenMapRow()
        {
            using (TestDb db = Sample())
            {
                // Place P100 with A-01-M: the first step collects the rows whose first cell is
                // Lavender, expected to be only the motor, before the buffer tank is picked.
                Assert.True(WELREVELQueryClass.OpenMapXML(Map(db)));
                string marked = null;
                // The stale ITEMSEL must be replaced, because Selected accepts exactly one ITEMSEL
                // afterwards.
                string written = WithSelpara("<WELREVEL_SEL><EQPMSEL><ITEMSEL PBS_GUID='old'/></EQPMSEL></WELREVEL_SEL>", () =>
                    Assert.True(Drive(() => WELREVELQueryClass.SelectMaterialFromPBS("P100", "A-01-M"),
                        f => marked = string.Join(",", Tree(f, "treeListViewMaterile").GetVisibleItems().Where(i => i.SubItems[0].BackColor == Color.Lavender).Select(i => i.Text)),
                        f => Row(f, "Buffer tank").Selected = true,
                        f => ((FormPBSQuery)f).toolButSeleMateri.PerformClick())));
                Assert.Equal("Motor 15 kW", marked);
                Assert.Equal("<ITEMSEL PBS_GUID=\"N-TANK\" ITM_GUID=\"X-TANK\" CODE=\"TNK-001\" NAME=\"Buffer tank\" COUNT=\"1\" />", Selected(written));
            }
        }

        [Fact]
        public void SelectMaterialWritesTheRowChosenThroughFormMiddleMate()
        {
            using (TestDb db = Sample())
            {
                // The file starts as a bare root and must gain the EQPMSEL/ITEMSEL path.
                // buttonSele is queued with BeginInvoke so the step returns before the PBS dialog
                // it opens; that dialog confirms first, then buttonOK is pressed on the outer
                // form.
                string written = WithSelpara("<WELREVEL_SEL/>", () =>
                    Assert.True(Drive(() => WELREVELQueryClass.SelectMaterial("P100", "A-02"),
                        f => f.BeginInvoke((Action)(() => Find<Button>(f, "buttonSele").PerformClick())),
                        f => ((FormPBSQuery)f).toolButSeleMateri.PerformClick(),
                        f => Find<Button>(f, "buttonOK").PerformClick())));
                Assert.Equal("<ITEMSEL PBS_GUID=\"N-VALVE\" ITM_GUID=\"G-VALVE\" CODE=\"VLV-001\" NAME=\"Gate valve DN50\" COUNT=\"4\" />", Selected(written));
            }
        }

        [Fact]
        public void MissingSelparaGivesFalseAndWritesNothing()
        {
            using (TestDb db = Sample())
            {
                // With selpara absent the call must return false and the next form must be a
                // MessageBoxForm. The null from WithSelpara shows that no file was created.
                Assert.Null(WithSelpara(null, () =>
                    Assert.False(Drive(() => WELREVELQueryClass.SelectMaterialFromPBS("P100", "A-02"),
                        f => ((FormPBSQuery)f).toolButSeleMateri.PerformClick(),
                        f => Assert.Equal("MessageBoxForm", f.GetType().Name)))));
            }
        }

        [Fact]
        public void MapNodesAreDeletedAloneAndItemsAreFoundInLaterBranches()
        {
            // The map is a bare temp file and no database is needed.
            string map = Path.GetTempFileName();
            File.WriteAllText(map, "<R><A><ITEM itm_guid='g1' str_type='T' str_name='S'/></A><B k='v'><DROP/><ITEM itm_guid='g2' str_type='T' str_name='S'/></B></R>");
            Assert.True(WELREVELQueryClass.OpenMapXML(map));
            XmlNode root = ComDocXML.GetXmlRoot();
            // g2 sits under B after a DROP sibling, so the search must go past the first branch A
            // to find it.
            Assert.Equal("B", ComDocXML.IsItemNodeByAttribute(root, "g2", "T", "S").ParentNode.Name);
            // Deleting g1 removes only that ITEM, leaving A as an empty element.
            Assert.True(ComDocXML.FromAttrValue_ToDeleteNode(root.SelectSingleNode("A/ITEM"), "g1", "T", "S"));
            // DeleteXmlNode by element name removes DROP but leaves B's attribute and its other
            // child.
            ComDocXML.DeleteXmlNode("DROP");
            XmlDocument saved = new XmlDocument();
            saved.Load(map);
            // The temp file is removed before the assert, so a failing comparison does not leave
            // it behind.
            File.Delete(map);
            Assert.Equal("<R><A></A><B k=\"v\"><ITEM itm_guid=\"g2\" str_type=\"T\" str_name=\"S\" /></B></R>", saved.OuterXml);
        }

        /// <summary>
        /// Returns an open, filled database; the caller owns it and disposes it to close the
        /// connections and delete the folder.
        /// </summary>
        static TestDb Sample()
        {
            TestDb db = new TestDb();
            TestDb.Exec(db.Erp, File.ReadAllText(Path.Combine(Application.StartupPath, "sample", "sample-erp.sql")));
            Assert.True(WELREVELQueryClass.InitDateBase());
            return db;
        }

        /// <summary>
        /// File.Copy throws when map.xml already exists, so this is called at most once per
        /// database.
        /// </summary>
        static string Map(TestDb db)
        {
            string map = Path.Combine(db.Dir, "map.xml");
            File.Copy(Path.Combine(Application.StartupPath, "sample", "sample-map.xml"), map);
            return map;
        }

        /// <summary>Runs action with bctxt/selpara.xml holding content (or missing); gives what it holds after, then restores it.</summary>
        static string WithSelpara(string content, Action action)
        {
            // null records that the file was missing; then nothing is restored, and whatever the
            // action wrote stays in place.
            string saved = File.Exists(Selpara) ? File.ReadAllText(Selpara) : null;
            try
            {
                // File.Delete does nothing for a missing file, so a null content leaves selpara
                // absent while the action runs.
                File.Delete(Selpara);
                if (content != null) File.WriteAllText(Selpara, content);
                action();
                // The result is read inside try, before finally puts the earlier content back.
                return File.Exists(Selpara) ? File.ReadAllText(Selpara) : null;
            }
            finally
            {
                if (saved != null) File.WriteAllText(Selpara, saved);
            }
        }

        static string Selected(string selpara)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(selpara);
            // Assert.Single fails unless exactly one ITEMSEL sits under WELREVEL_SEL/EQPMSEL.
            return Assert.Single(doc.SelectNodes("WELREVEL_SEL/EQPMSEL/ITEMSEL").Cast<XmlNode>()).OuterXml;
        }

        static void OpenTop(Form f)
        {
            // The first project node is expanded before its first child is selected.
            TreeListViewItem project = (TreeListViewItem)Tree(f, "treeListViewPBS").Items[0];
            project.Expand();
            project.Items[0].Selected = true;
        }

        static TreeListView Tree(Form f, string name)
        {
            return Find<TreeListView>(f, name);
        }

        static TreeListViewItem Row(Form f, string text)
        {
            // The material tree is searched before the property tree, so a text found in both
            // resolves to a material row. Only visible rows count, so parents must be expanded
            // first, and First throws when nothing matches.
            return Tree(f, "treeListViewMaterile").GetVisibleItems().Concat(Tree(f, "treeListViewBPSPropery").GetVisibleItems()).First(i => i.Text == text);
        }

        /// <summary>A click on a tool strip's button, which the form handles in the strip's ItemClicked.</summary>
        static void Click(Form f, string toolStrip, string button)
        {
            ToolStrip strip = Find<ToolStrip>(f, toolStrip);
            // ItemClicked is raised directly with the named item, bypassing the button's own
            // Click.
            Raise(strip, typeof(ToolStrip), "OnItemClicked", new ToolStripItemClickedEventArgs(strip.Items[button]));
        }

        /// <summary>A click on a cell of the selected row, as the user edits it; gives the editor.</summary>
        static TextBox EditCell(TreeListView tree, TreeListViewItem item, int column)
        {
            int y = item.Bounds.Y + 2, x = Enumerable.Range(0, 3000).First(i => tree.GetColumnAt(new Point(i, y)) == column) + 2;
            Raise(tree, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            // Single requires exactly one TextBox editor hosted in the tree after the press.
            return tree.Controls.OfType<TextBox>().Single();
        }

        static void Raise(Control c, Type type, string method, EventArgs e)
        {
            // The On* handlers are protected, so they are looked up as non-public instance methods
            // on the given declaring type.
            type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }
    }
}
