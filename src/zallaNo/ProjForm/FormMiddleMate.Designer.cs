namespace zallaNo.ProjForm
{
    partial class FormMiddleMate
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxValue1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxValue2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxValue3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxValue4 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxValue5 = new System.Windows.Forms.TextBox();
            this.buttonSele = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "物料描述:";
            // 
            // textBoxValue1
            // 
            this.textBoxValue1.Location = new System.Drawing.Point(110, 20);
            this.textBoxValue1.Name = "textBoxValue1";
            this.textBoxValue1.Size = new System.Drawing.Size(360, 21);
            this.textBoxValue1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "物料代码:";
            // 
            // textBoxValue2
            // 
            this.textBoxValue2.Location = new System.Drawing.Point(110, 50);
            this.textBoxValue2.Name = "textBoxValue2";
            this.textBoxValue2.Size = new System.Drawing.Size(360, 21);
            this.textBoxValue2.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "数量:";
            // 
            // textBoxValue3
            // 
            this.textBoxValue3.Location = new System.Drawing.Point(110, 80);
            this.textBoxValue3.Name = "textBoxValue3";
            this.textBoxValue3.Size = new System.Drawing.Size(360, 21);
            this.textBoxValue3.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "物料GUID:";
            // 
            // textBoxValue4
            // 
            this.textBoxValue4.Location = new System.Drawing.Point(110, 110);
            this.textBoxValue4.Name = "textBoxValue4";
            this.textBoxValue4.Size = new System.Drawing.Size(360, 21);
            this.textBoxValue4.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 143);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "PBS节点GUID:";
            // 
            // textBoxValue5
            // 
            this.textBoxValue5.Location = new System.Drawing.Point(110, 140);
            this.textBoxValue5.Name = "textBoxValue5";
            this.textBoxValue5.Size = new System.Drawing.Size(360, 21);
            this.textBoxValue5.TabIndex = 9;
            // 
            // buttonSele
            // 
            this.buttonSele.Location = new System.Drawing.Point(110, 175);
            this.buttonSele.Name = "buttonSele";
            this.buttonSele.Size = new System.Drawing.Size(100, 23);
            this.buttonSele.TabIndex = 10;
            this.buttonSele.Text = "从PBS选择物料";
            this.buttonSele.UseVisualStyleBackColor = true;
            this.buttonSele.Click += new System.EventHandler(this.buttonSele_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(395, 175);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormMiddleMate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 216);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxValue1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxValue2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxValue3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxValue4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxValue5);
            this.Controls.Add(this.buttonSele);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMiddleMate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择物料";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBoxValue1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textBoxValue2;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox textBoxValue3;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBoxValue4;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBoxValue5;
        private System.Windows.Forms.Button buttonSele;
        private System.Windows.Forms.Button buttonOK;
    }
}
