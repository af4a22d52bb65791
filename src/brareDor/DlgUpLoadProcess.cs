/*
 * Shows a borderless, topmost dialog with one message label. The label keeps itself centred in the
 * panel, because it auto-sizes and each new text fires SizeChanged.
 */
using System;
using System.Windows.Forms;

namespace brareDor
{
    public partial class DlgUpLoadProcess : Form
    {
        public DlgUpLoadProcess()
        {
            InitializeComponent();
        }

        public void ShowMessage(string strMessage)
        {
            m_labelMessage.Text = strMessage;
        }

        private void labelMessage_SizeChanged(object sender, EventArgs e)
        {
            ShowLabelProcessInfoInMiddle();
        }

        private void ShowLabelProcessInfoInMiddle()
        {
            // With the designer sizes, (329 - 262) / 2 gives x = 33 and (57 - 15) / 2 gives y =
            // 21.
            int x = (panel.Width - m_labelMessage.Width) / 2;
            int y = (panel.Height - m_labelMessage.Height) / 2;
            m_labelMessage.Location = new System.Drawing.Point(x, y);
        }

        private void DlgUpLoadProcess_Load(object sender, EventArgs e)
        {
            ShowMessage("正在上传PBS物料数据,请您稍后...");
            // Centred here as well, since setting the text the designer already set leaves the
            // size unchanged and SizeChanged does not fire.
            ShowLabelProcessInfoInMiddle();
        }
    }
}
