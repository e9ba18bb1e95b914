namespace licm
{
    partial class ucLIConImpFirstStep
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucLIConImpFirstStep));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkDeleteBeforeAdding = new System.Windows.Forms.CheckBox();
            this.pbLICMDBLocation = new System.Windows.Forms.Button();
            this.txtLICMDBLocation = new System.Windows.Forms.TextBox();
            this.pbarSave2DB = new System.Windows.Forms.ProgressBar();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pbarMatchCSV = new System.Windows.Forms.ProgressBar();
            this.pbarImpCSV = new System.Windows.Forms.ProgressBar();
            this.label5 = new System.Windows.Forms.Label();
            this.pbCSVLocationFind = new System.Windows.Forms.Button();
            this.txtCSVLocation = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.pbarImpAPI = new System.Windows.Forms.ProgressBar();
            this.dtAddedAfter = new System.Windows.Forms.DateTimePicker();
            this.chkImportNew = new System.Windows.Forms.CheckBox();
            this.txtStartFrom = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLoops = new System.Windows.Forms.TextBox();
            this.txtBatchSize = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstProgress = new System.Windows.Forms.ListBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(812, 356);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkDeleteBeforeAdding);
            this.groupBox4.Controls.Add(this.pbLICMDBLocation);
            this.groupBox4.Controls.Add(this.txtLICMDBLocation);
            this.groupBox4.Controls.Add(this.pbarSave2DB);
            this.groupBox4.Location = new System.Drawing.Point(9, 278);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(797, 72);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Save to DB";
            // 
            // chkDeleteBeforeAdding
            // 
            this.chkDeleteBeforeAdding.AutoSize = true;
            this.chkDeleteBeforeAdding.Checked = true;
            this.chkDeleteBeforeAdding.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDeleteBeforeAdding.Location = new System.Drawing.Point(71, 14);
            this.chkDeleteBeforeAdding.Name = "chkDeleteBeforeAdding";
            this.chkDeleteBeforeAdding.Size = new System.Drawing.Size(140, 17);
            this.chkDeleteBeforeAdding.TabIndex = 6;
            this.chkDeleteBeforeAdding.Text = "Clear DB before Saving.";
            this.chkDeleteBeforeAdding.UseVisualStyleBackColor = true;
            // 
            // pbLICMDBLocation
            // 
            this.pbLICMDBLocation.Location = new System.Drawing.Point(715, 14);
            this.pbLICMDBLocation.Name = "pbLICMDBLocation";
            this.pbLICMDBLocation.Size = new System.Drawing.Size(47, 23);
            this.pbLICMDBLocation.TabIndex = 9;
            this.pbLICMDBLocation.Text = "...";
            this.pbLICMDBLocation.UseVisualStyleBackColor = true;
            this.pbLICMDBLocation.Click += new System.EventHandler(this.pbLICMDBLocation_Click);
            // 
            // txtLICMDBLocation
            // 
            this.txtLICMDBLocation.Location = new System.Drawing.Point(250, 14);
            this.txtLICMDBLocation.Name = "txtLICMDBLocation";
            this.txtLICMDBLocation.Size = new System.Drawing.Size(445, 20);
            this.txtLICMDBLocation.TabIndex = 8;
            // 
            // pbarSave2DB
            // 
            this.pbarSave2DB.Location = new System.Drawing.Point(71, 43);
            this.pbarSave2DB.Name = "pbarSave2DB";
            this.pbarSave2DB.Size = new System.Drawing.Size(691, 23);
            this.pbarSave2DB.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.pbarMatchCSV);
            this.groupBox3.Controls.Add(this.pbarImpCSV);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.pbCSVLocationFind);
            this.groupBox3.Controls.Add(this.txtCSVLocation);
            this.groupBox3.Location = new System.Drawing.Point(9, 151);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(797, 120);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Import CSV";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 91);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Match -";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "lImport -";
            // 
            // pbarMatchCSV
            // 
            this.pbarMatchCSV.Location = new System.Drawing.Point(71, 85);
            this.pbarMatchCSV.Name = "pbarMatchCSV";
            this.pbarMatchCSV.Size = new System.Drawing.Size(691, 23);
            this.pbarMatchCSV.TabIndex = 15;
            // 
            // pbarImpCSV
            // 
            this.pbarImpCSV.Location = new System.Drawing.Point(71, 55);
            this.pbarImpCSV.Name = "pbarImpCSV";
            this.pbarImpCSV.Size = new System.Drawing.Size(691, 23);
            this.pbarImpCSV.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(210, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "LI Exported Connections CSV file Location:";
            // 
            // pbCSVLocationFind
            // 
            this.pbCSVLocationFind.Location = new System.Drawing.Point(715, 23);
            this.pbCSVLocationFind.Name = "pbCSVLocationFind";
            this.pbCSVLocationFind.Size = new System.Drawing.Size(47, 23);
            this.pbCSVLocationFind.TabIndex = 7;
            this.pbCSVLocationFind.Text = "...";
            this.pbCSVLocationFind.UseVisualStyleBackColor = true;
            this.pbCSVLocationFind.Click += new System.EventHandler(this.pbCSVLocationFind_Click);
            // 
            // txtCSVLocation
            // 
            this.txtCSVLocation.Location = new System.Drawing.Point(250, 25);
            this.txtCSVLocation.Name = "txtCSVLocation";
            this.txtCSVLocation.Size = new System.Drawing.Size(445, 20);
            this.txtCSVLocation.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.pbarImpAPI);
            this.groupBox2.Controls.Add(this.dtAddedAfter);
            this.groupBox2.Controls.Add(this.chkImportNew);
            this.groupBox2.Controls.Add(this.txtStartFrom);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtLoops);
            this.groupBox2.Controls.Add(this.txtBatchSize);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(9, 67);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(797, 77);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Import Connections using API";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "lImport -";
            // 
            // pbarImpAPI
            // 
            this.pbarImpAPI.Location = new System.Drawing.Point(71, 48);
            this.pbarImpAPI.Name = "pbarImpAPI";
            this.pbarImpAPI.Size = new System.Drawing.Size(691, 23);
            this.pbarImpAPI.TabIndex = 8;
            // 
            // dtAddedAfter
            // 
            this.dtAddedAfter.Enabled = false;
            this.dtAddedAfter.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtAddedAfter.Location = new System.Drawing.Point(621, 18);
            this.dtAddedAfter.Name = "dtAddedAfter";
            this.dtAddedAfter.Size = new System.Drawing.Size(141, 20);
            this.dtAddedAfter.TabIndex = 5;
            // 
            // chkImportNew
            // 
            this.chkImportNew.AutoSize = true;
            this.chkImportNew.Location = new System.Drawing.Point(394, 21);
            this.chkImportNew.Name = "chkImportNew";
            this.chkImportNew.Size = new System.Drawing.Size(227, 17);
            this.chkImportNew.TabIndex = 4;
            this.chkImportNew.Text = "Import only New connections. Added after:";
            this.chkImportNew.UseVisualStyleBackColor = true;
            this.chkImportNew.CheckedChanged += new System.EventHandler(this.chkImportNew_CheckedChanged);
            // 
            // txtStartFrom
            // 
            this.txtStartFrom.Location = new System.Drawing.Point(71, 18);
            this.txtStartFrom.Name = "txtStartFrom";
            this.txtStartFrom.Size = new System.Drawing.Size(43, 20);
            this.txtStartFrom.TabIndex = 1;
            this.txtStartFrom.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Start from:";
            // 
            // txtLoops
            // 
            this.txtLoops.Location = new System.Drawing.Point(326, 18);
            this.txtLoops.Name = "txtLoops";
            this.txtLoops.Size = new System.Drawing.Size(51, 20);
            this.txtLoops.TabIndex = 3;
            this.txtLoops.Text = "30";
            // 
            // txtBatchSize
            // 
            this.txtBatchSize.Location = new System.Drawing.Point(187, 18);
            this.txtBatchSize.Name = "txtBatchSize";
            this.txtBatchSize.Size = new System.Drawing.Size(43, 20);
            this.txtBatchSize.TabIndex = 2;
            this.txtBatchSize.Text = "100";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(233, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Number of loops:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(122, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Batch size:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(756, 39);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // lstProgress
            // 
            this.lstProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstProgress.FormattingEnabled = true;
            this.lstProgress.Location = new System.Drawing.Point(4, 367);
            this.lstProgress.Name = "lstProgress";
            this.lstProgress.Size = new System.Drawing.Size(812, 121);
            this.lstProgress.TabIndex = 4;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ucLIConImpFirstStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstProgress);
            this.Controls.Add(this.groupBox1);
            this.Name = "ucLIConImpFirstStep";
            this.Size = new System.Drawing.Size(819, 492);
            this.Load += new System.EventHandler(this.ucLIConImpFirstStep_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtLoops;
        private System.Windows.Forms.TextBox txtBatchSize;
        private System.Windows.Forms.TextBox txtStartFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtAddedAfter;
        private System.Windows.Forms.CheckBox chkImportNew;
        private System.Windows.Forms.ListBox lstProgress;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ProgressBar pbarSave2DB;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ProgressBar pbarMatchCSV;
        private System.Windows.Forms.ProgressBar pbarImpCSV;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button pbCSVLocationFind;
        private System.Windows.Forms.TextBox txtCSVLocation;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ProgressBar pbarImpAPI;
        private System.Windows.Forms.Button pbLICMDBLocation;
        private System.Windows.Forms.TextBox txtLICMDBLocation;
        private System.Windows.Forms.CheckBox chkDeleteBeforeAdding;
    }
}
