namespace MachineMaintaindll
{
    partial class fMain
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            this.btnSave = new System.Windows.Forms.Button();
            this.LabMachineName = new System.Windows.Forms.Label();
            this.btnSearchMachine = new System.Windows.Forms.Button();
            this.editMachineCode = new System.Windows.Forms.TextBox();
            this.LabMachineCode = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.LabMaintainDate = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.combPlanDate = new System.Windows.Forms.ComboBox();
            this.combCycle = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.LabPlanDate = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.combCycleID = new System.Windows.Forms.ComboBox();
            this.combPlanRecID = new System.Windows.Forms.ComboBox();
            this.memoSOP = new System.Windows.Forms.RichTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnSearchWo = new System.Windows.Forms.Button();
            this.editWo = new System.Windows.Forms.TextBox();
            this.LabWo = new System.Windows.Forms.Label();
            this.LabPlanName = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.LabStatusName = new System.Windows.Forms.Label();
            this.memoRemark = new System.Windows.Forms.RichTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.LabMachineType = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.rdbtnNone = new System.Windows.Forms.RadioButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.rdbtnNG = new System.Windows.Forms.RadioButton();
            this.rdbtnOK = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnReject = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnApprove = new System.Windows.Forms.Button();
            this.panelStart = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelStart.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Tag = "1";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // LabMachineName
            // 
            this.LabMachineName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LabMachineName, "LabMachineName");
            this.LabMachineName.ForeColor = System.Drawing.Color.Maroon;
            this.LabMachineName.Name = "LabMachineName";
            // 
            // btnSearchMachine
            // 
            resources.ApplyResources(this.btnSearchMachine, "btnSearchMachine");
            this.btnSearchMachine.Name = "btnSearchMachine";
            this.btnSearchMachine.UseVisualStyleBackColor = true;
            this.btnSearchMachine.Click += new System.EventHandler(this.btnSearchMachine_Click);
            // 
            // editMachineCode
            // 
            this.editMachineCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.editMachineCode, "editMachineCode");
            this.editMachineCode.Name = "editMachineCode";
            this.editMachineCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.editMachineCode_KeyPress);
            // 
            // LabMachineCode
            // 
            resources.ApplyResources(this.LabMachineCode, "LabMachineCode");
            this.LabMachineCode.Name = "LabMachineCode";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.LabMaintainDate);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.combPlanDate);
            this.panel2.Controls.Add(this.combCycle);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.LabPlanDate);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.btnSearchWo);
            this.panel2.Controls.Add(this.editWo);
            this.panel2.Controls.Add(this.LabWo);
            this.panel2.Controls.Add(this.btnSearchMachine);
            this.panel2.Controls.Add(this.LabPlanName);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.LabStatusName);
            this.panel2.Controls.Add(this.memoRemark);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.LabMachineType);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.LabMachineCode);
            this.panel2.Controls.Add(this.editMachineCode);
            this.panel2.Controls.Add(this.LabMachineName);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // LabMaintainDate
            // 
            this.LabMaintainDate.AutoEllipsis = true;
            this.LabMaintainDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LabMaintainDate, "LabMaintainDate");
            this.LabMaintainDate.ForeColor = System.Drawing.Color.Maroon;
            this.LabMaintainDate.Name = "LabMaintainDate";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // combPlanDate
            // 
            this.combPlanDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.combPlanDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.combPlanDate, "combPlanDate");
            this.combPlanDate.FormattingEnabled = true;
            this.combPlanDate.Name = "combPlanDate";
            this.combPlanDate.SelectedIndexChanged += new System.EventHandler(this.combPlanDate_SelectedIndexChanged);
            // 
            // combCycle
            // 
            this.combCycle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.combCycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.combCycle, "combCycle");
            this.combCycle.FormattingEnabled = true;
            this.combCycle.Name = "combCycle";
            this.combCycle.SelectedIndexChanged += new System.EventHandler(this.combCycle_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // LabPlanDate
            // 
            this.LabPlanDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LabPlanDate, "LabPlanDate");
            this.LabPlanDate.ForeColor = System.Drawing.Color.Maroon;
            this.LabPlanDate.Name = "LabPlanDate";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.combCycleID);
            this.groupBox3.Controls.Add(this.combPlanRecID);
            this.groupBox3.Controls.Add(this.memoSOP);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // combCycleID
            // 
            this.combCycleID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.combCycleID, "combCycleID");
            this.combCycleID.FormattingEnabled = true;
            this.combCycleID.Name = "combCycleID";
            // 
            // combPlanRecID
            // 
            this.combPlanRecID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.combPlanRecID, "combPlanRecID");
            this.combPlanRecID.FormattingEnabled = true;
            this.combPlanRecID.Name = "combPlanRecID";
            // 
            // memoSOP
            // 
            resources.ApplyResources(this.memoSOP, "memoSOP");
            this.memoSOP.Name = "memoSOP";
            this.memoSOP.ReadOnly = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // btnSearchWo
            // 
            resources.ApplyResources(this.btnSearchWo, "btnSearchWo");
            this.btnSearchWo.Name = "btnSearchWo";
            this.btnSearchWo.UseVisualStyleBackColor = true;
            this.btnSearchWo.Click += new System.EventHandler(this.btnSearchWo_Click);
            // 
            // editWo
            // 
            this.editWo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.editWo, "editWo");
            this.editWo.Name = "editWo";
            this.editWo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.editWo_KeyPress);
            // 
            // LabWo
            // 
            resources.ApplyResources(this.LabWo, "LabWo");
            this.LabWo.Name = "LabWo";
            // 
            // LabPlanName
            // 
            this.LabPlanName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LabPlanName, "LabPlanName");
            this.LabPlanName.ForeColor = System.Drawing.Color.Maroon;
            this.LabPlanName.Name = "LabPlanName";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // LabStatusName
            // 
            this.LabStatusName.AutoEllipsis = true;
            this.LabStatusName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LabStatusName, "LabStatusName");
            this.LabStatusName.ForeColor = System.Drawing.Color.Maroon;
            this.LabStatusName.Name = "LabStatusName";
            // 
            // memoRemark
            // 
            this.memoRemark.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.memoRemark, "memoRemark");
            this.memoRemark.Name = "memoRemark";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // LabMachineType
            // 
            this.LabMachineType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LabMachineType, "LabMachineType");
            this.LabMachineType.ForeColor = System.Drawing.Color.Maroon;
            this.LabMachineType.Name = "LabMachineType";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // rdbtnNone
            // 
            resources.ApplyResources(this.rdbtnNone, "rdbtnNone");
            this.rdbtnNone.ImageList = this.imageList1;
            this.rdbtnNone.Name = "rdbtnNone";
            this.rdbtnNone.UseVisualStyleBackColor = true;
            this.rdbtnNone.CheckedChanged += new System.EventHandler(this.rdbtnOK_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "OK.png");
            this.imageList1.Images.SetKeyName(1, "CANCEL.png");
            this.imageList1.Images.SetKeyName(2, "DELETE.png");
            this.imageList1.Images.SetKeyName(3, "FORMATED.ICO");
            this.imageList1.Images.SetKeyName(4, "FORMATDO.ICO");
            // 
            // rdbtnNG
            // 
            resources.ApplyResources(this.rdbtnNG, "rdbtnNG");
            this.rdbtnNG.ImageList = this.imageList1;
            this.rdbtnNG.Name = "rdbtnNG";
            this.rdbtnNG.UseVisualStyleBackColor = true;
            this.rdbtnNG.CheckedChanged += new System.EventHandler(this.rdbtnOK_CheckedChanged);
            // 
            // rdbtnOK
            // 
            resources.ApplyResources(this.rdbtnOK, "rdbtnOK");
            this.rdbtnOK.ImageList = this.imageList1;
            this.rdbtnOK.Name = "rdbtnOK";
            this.rdbtnOK.UseVisualStyleBackColor = true;
            this.rdbtnOK.CheckedChanged += new System.EventHandler(this.rdbtnOK_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnReject);
            this.panel3.Controls.Add(this.btnFinish);
            this.panel3.Controls.Add(this.btnApprove);
            this.panel3.Controls.Add(this.btnSave);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // btnReject
            // 
            resources.ApplyResources(this.btnReject, "btnReject");
            this.btnReject.Name = "btnReject";
            this.btnReject.Tag = "3";
            this.btnReject.UseVisualStyleBackColor = true;
            this.btnReject.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // btnFinish
            // 
            resources.ApplyResources(this.btnFinish, "btnFinish");
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Tag = "2";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // btnApprove
            // 
            resources.ApplyResources(this.btnApprove, "btnApprove");
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.Tag = "4";
            this.btnApprove.UseVisualStyleBackColor = true;
            this.btnApprove.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // panelStart
            // 
            resources.ApplyResources(this.panelStart, "panelStart");
            this.panelStart.BackColor = System.Drawing.Color.Transparent;
            this.panelStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStart.Controls.Add(this.label8);
            this.panelStart.Controls.Add(this.rdbtnOK);
            this.panelStart.Controls.Add(this.rdbtnNG);
            this.panelStart.Controls.Add(this.rdbtnNone);
            this.panelStart.Controls.Add(this.btnStart);
            this.panelStart.Name = "panelStart";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.BackColor = System.Drawing.Color.Transparent;
            this.tableLayout.Name = "tableLayout";
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // fMain
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayout);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelStart);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.Name = "fMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fMain_Load);
            this.Shown += new System.EventHandler(this.fMain_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelStart.ResumeLayout(false);
            this.panelStart.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabMachineCode;
        private System.Windows.Forms.TextBox editMachineCode;
        private System.Windows.Forms.Button btnSearchMachine;
        private System.Windows.Forms.Label LabMachineName;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label LabMachineType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panelStart;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RichTextBox memoRemark;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnApprove;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Label LabStatusName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label LabPlanName;
        private System.Windows.Forms.RadioButton rdbtnNG;
        private System.Windows.Forms.RadioButton rdbtnOK;
        private System.Windows.Forms.RadioButton rdbtnNone;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnSearchWo;
        private System.Windows.Forms.TextBox editWo;
        private System.Windows.Forms.Label LabWo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RichTextBox memoSOP;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnReject;
        private System.Windows.Forms.TableLayoutPanel tableLayout;
        private System.Windows.Forms.ComboBox combCycle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LabPlanDate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ComboBox combCycleID;
        private System.Windows.Forms.ComboBox combPlanDate;
        private System.Windows.Forms.ComboBox combPlanRecID;
        private System.Windows.Forms.Label LabMaintainDate;
        private System.Windows.Forms.Label label2;
    }
}
