/*
 * Shows a small window that polls a CRunProcess on a UI timer, copying its description and
 * finished percent into a label and a progress bar. Once the process reports finished or
 * exception, it shows the description in a message box and closes. Polling starts from Load only
 * when a process was given. Each tick stops the timer and restarts it unless one of those two
 * final states was reached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using zallaNo.Common;

namespace melviFen.Dlg
{
    public class FormProgress : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null with the parameterless constructor; Load then never starts the timer and the
        /// form only shows its default text.
        /// </summary>
        private melviFen.ProjBussiness.CRunProcess m_processInfo = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public FormProgress()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public FormProgress(melviFen.ProjBussiness.CRunProcess runProcess)
            : this()
        {
            m_processInfo = runProcess;
        }

        private void FormProgress_Load(object sender, System.EventArgs e)
        {
            ShowLabelProcessInfoInMiddle();
            if (m_processInfo != null)
            {
                this.Text = m_processInfo.TaskTitle;
                cycViewRefresh.Start();
            }
        }

        /// <summary>
        /// 在主线程中显示信息.
        /// </summary>
        private void ViewProcessInfo()
        {
            labelProcessInfo.Text = m_processInfo.TaskDescription;
            // The bar keeps its default 0 to 100 range, so a TaskFinishedPercent outside it makes
            // the Value setter throw.
            progressBarComm.Value = m_processInfo.TaskFinishedPercent;
        }

        private void cycViewRefresh_Tick(object sender, EventArgs e)
        {
            try
            {
                cycViewRefresh.Stop(); //先关掉定时器（万一进程就是卡住了，当前已经close的窗口还是会弹出Messagebox的）
                if (m_processInfo.ProcessState != melviFen.ProjBussiness.EProcessState.eNoTask)
                {
                    ViewProcessInfo();
                }
            }
            finally
            {
                // Checked in finally so a final state still closes the form even if updating the
                // view throws; because the timer was stopped, no further tick fires while the
                // message box is open.
                if ((m_processInfo.ProcessState == melviFen.ProjBussiness.EProcessState.eFinished) ||
                  (m_processInfo.ProcessState == melviFen.ProjBussiness.EProcessState.eOccurException))
                {
                    MessageBox.Show(this, m_processInfo.TaskDescription, "提示信息");
                    this.Close();
                }
                else
                {
                    cycViewRefresh.Start();
                }
            }
        }

        private void labelProcessInfo_SizeChanged(object sender, EventArgs e)
        {
            ShowLabelProcessInfoInMiddle();
        }
        /// <summary>
        /// 让Label在界面中间显示
        /// </summary>
        private void ShowLabelProcessInfoInMiddle()
        {
            // Integer division centres the label: a 400-pixel-wide form and a 143-pixel label give
            // a left of 128. Width is the outer width, borders included.
            int left = (this.Width - labelProcessInfo.Width) / 2;
            labelProcessInfo.Location = new Point(left, labelProcessInfo.Location.Y);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBarComm = new System.Windows.Forms.ProgressBar();
            this.labelProcessInfo = new System.Windows.Forms.Label();
            this.oracleConnection1 = new System.Data.OracleClient.OracleConnection();
            this.cycViewRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBarComm
            // 
            this.progressBarComm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarComm.Location = new System.Drawing.Point(0, 32);
            this.progressBarComm.Name = "progressBarComm";
            this.progressBarComm.Size = new System.Drawing.Size(395, 14);
            this.progressBarComm.Step = 1;
            this.progressBarComm.TabIndex = 8;
            // 
            // labelProcessInfo
            // 
            this.labelProcessInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProcessInfo.AutoEllipsis = true;
            this.labelProcessInfo.AutoSize = true;
            this.labelProcessInfo.Location = new System.Drawing.Point(124, 9);
            this.labelProcessInfo.Name = "labelProcessInfo";
            this.labelProcessInfo.Size = new System.Drawing.Size(143, 12);
            this.labelProcessInfo.TabIndex = 9;
            this.labelProcessInfo.Text = "数据正在处理，请稍等...";
            this.labelProcessInfo.SizeChanged += new System.EventHandler(this.labelProcessInfo_SizeChanged);
            // 
            // oracleConnection1
            // 
            this.oracleConnection1.ConnectionString = "Data Source=xe;Persist Security Info=True;User ID=<user>;Password=<password>";
            // 
            // cycViewRefresh
            // 
            this.cycViewRefresh.Tick += new System.EventHandler(this.cycViewRefresh_Tick);
            // 
            // FormProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 46);
            this.Controls.Add(this.labelProcessInfo);
            this.Controls.Add(this.progressBarComm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "progress";
            this.Load += new System.EventHandler(this.FormProgress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label labelProcessInfo;
        public System.Windows.Forms.ProgressBar progressBarComm;
        private System.Data.OracleClient.OracleConnection oracleConnection1;
        private System.Windows.Forms.Timer cycViewRefresh;
    }
}
