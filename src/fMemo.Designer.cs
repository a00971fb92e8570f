namespace MachineMaintaindll
{
    partial class fMemo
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
            this.LabItemName = new System.Windows.Forms.Label();
            this.memo1 = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabItemName
            // 
            this.LabItemName.AutoEllipsis = true;
            this.LabItemName.ForeColor = System.Drawing.Color.Maroon;
            this.LabItemName.Location = new System.Drawing.Point(12, 9);
            this.LabItemName.Name = "LabItemName";
            this.LabItemName.Size = new System.Drawing.Size(360, 20);
            this.LabItemName.TabIndex = 0;
            // 
            // memo1
            // 
            this.memo1.Location = new System.Drawing.Point(12, 32);
            this.memo1.Multiline = true;
            this.memo1.Name = "memo1";
            this.memo1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.memo1.Size = new System.Drawing.Size(360, 120);
            this.memo1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 160);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // fMemo
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 200);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.memo1);
            this.Controls.Add(this.LabItemName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fMemo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remark";
            this.Load += new System.EventHandler(this.fMemo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LabItemName;
        public System.Windows.Forms.TextBox memo1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
