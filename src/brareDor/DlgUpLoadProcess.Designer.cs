namespace brareDor
{
    partial class DlgUpLoadProcess
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgUpLoadProcess));
            this.panel = new System.Windows.Forms.Panel();
            this.m_labelMessage = new System.Windows.Forms.Label();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.m_labelMessage);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(329, 57);
            this.panel.TabIndex = 0;
            // 
            // m_labelMessage
            // 
            this.m_labelMessage.AutoSize = true;
            this.m_labelMessage.Font = new System.Drawing.Font("SimSun", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_labelMessage.ForeColor = System.Drawing.Color.Brown;
            this.m_labelMessage.Location = new System.Drawing.Point(22, 20);
            this.m_labelMessage.Name = "m_labelMessage";
            this.m_labelMessage.Size = new System.Drawing.Size(262, 15);
            this.m_labelMessage.TabIndex = 3;
            this.m_labelMessage.Text = "正在上传PBS物料数据,请您稍后...";
            this.m_labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_labelMessage.SizeChanged += new System.EventHandler(this.labelMessage_SizeChanged);
            // 
            // skinEngine1
            // 
            this.skinEngine1.MenuFont = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinAllForm = false;
            this.skinEngine1.SkinDialogs = false;
            this.skinEngine1.SkinFile = null;
            this.skinEngine1.SkinStreamMain = ((System.IO.Stream)(resources.GetObject("skinEngine1.SkinStreamMain")));
            // 
            // DlgUpLoadProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.ClientSize = new System.Drawing.Size(329, 57);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DlgUpLoadProcess";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DlgUpLoadProcess";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DlgUpLoadProcess_Load);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label m_labelMessage;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
    }
}
