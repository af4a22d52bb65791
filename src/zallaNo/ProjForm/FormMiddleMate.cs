/*
 * A dialog that shows one material in five public text boxes (description, code, quantity,
 * material GUID and PBS node GUID). The text is either typed in or copied from a row picked in
 * FormPBSQuery, whose scope is the project and PBS numbers given to the constructor. OK closes the
 * dialog with Yes, and the caller reads the boxes.
 */
using System;
using System.Windows.Forms;

namespace zallaNo.ProjForm
{
    public partial class FormMiddleMate : Form
    {
        private string sProjectNumber = null; //项目编号
        private string sPBSSpaceNumber = null; //PBS编号

        public FormMiddleMate(string projectNumber, string pbsSpaceNumber)
        {
            InitializeComponent();
            sProjectNumber = projectNumber;
            sPBSSpaceNumber = pbsSpaceNumber;
        }

        /// <summary>
        /// 从项目PBS中选择物料节点
        /// </summary>
        private void buttonSele_Click(object sender, EventArgs e)
        {
            FormPBSQuery formPBS = new FormPBSQuery(sProjectNumber, sPBSSpaceNumber);
            formPBS.toolButSeleMateri.Visible = true;
            // Cancelling the PBS picker, or not picking a node, leaves the boxes unchanged.
            if (formPBS.ShowDialog() != DialogResult.Yes) return;
            TreeListViewItem item = formPBS._SeleTreeTopChildItem;
            if (item == null) return;
            textBoxValue1.Text = item.Text;               //物料描述
            // These sub-item indexes must follow the column order of FormPBSQuery's tree list
            // view.
            textBoxValue2.Text = item.SubItems[8].Text;   //物料代码
            textBoxValue3.Text = item.SubItems[1].Text;   //数量
            textBoxValue4.Text = item.SubItems[7].Text;   //物料GUID
            textBoxValue5.Text = item.SubItems[10].Text;  //PBS节点GUID
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Returns Yes whether or not the boxes were filled.
            this.DialogResult = DialogResult.Yes;
        }
    }
}
