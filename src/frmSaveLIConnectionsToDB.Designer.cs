namespace licm
{
    partial class frmSaveLIConnectionsToDB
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSaveLIConnectionsToDB));
            this.label1 = new System.Windows.Forms.Label();
            this.txtLICMDBLocation = new System.Windows.Forms.TextBox();
            this.pbLICMDBLocation = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pbLIConnectionsSaveToFile = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.chkDeleteBeforeAdding = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(199, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select or enter the LICM DB file location:";
            // 
            // txtLICMDBLocation
            // 
            this.txtLICMDBLocation.Location = new System.Drawing.Point(12, 30);
            this.txtLICMDBLocation.Name = "txtLICMDBLocation";
            this.txtLICMDBLocation.Size = new System.Drawing.Size(336, 20);
            this.txtLICMDBLocation.TabIndex = 1;
            // 
            // pbLICMDBLocation
            // 
            this.pbLICMDBLocation.Location = new System.Drawing.Point(356, 28);
            this.pbLICMDBLocation.Name = "pbLICMDBLocation";
            this.pbLICMDBLocation.Size = new System.Drawing.Size(35, 23);
            this.pbLICMDBLocation.TabIndex = 2;
            this.pbLICMDBLocation.Text = "...";
            this.pbLICMDBLocation.UseVisualStyleBackColor = true;
            this.pbLICMDBLocation.Click += new System.EventHandler(this.pbLICMDBLocation_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // pbLIConnectionsSaveToFile
            // 
            this.pbLIConnectionsSaveToFile.Location = new System.Drawing.Point(136, 243);
            this.pbLIConnectionsSaveToFile.Name = "pbLIConnectionsSaveToFile";
            this.pbLIConnectionsSaveToFile.Size = new System.Drawing.Size(131, 23);
            this.pbLIConnectionsSaveToFile.TabIndex = 3;
            this.pbLIConnectionsSaveToFile.Text = "Save to LICM DB";
            this.pbLIConnectionsSaveToFile.UseVisualStyleBackColor = true;
            this.pbLIConnectionsSaveToFile.Click += new System.EventHandler(this.pbLIConnectionsSaveToFile_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 272);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(378, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 4;
            // 
            // chkDeleteBeforeAdding
            // 
            this.chkDeleteBeforeAdding.AutoSize = true;
            this.chkDeleteBeforeAdding.Checked = true;
            this.chkDeleteBeforeAdding.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDeleteBeforeAdding.Location = new System.Drawing.Point(12, 57);
            this.chkDeleteBeforeAdding.Name = "chkDeleteBeforeAdding";
            this.chkDeleteBeforeAdding.Size = new System.Drawing.Size(382, 17);
            this.chkDeleteBeforeAdding.TabIndex = 5;
            this.chkDeleteBeforeAdding.Text = "Delete ALL Connections from DB before inserting the imported connections.";
            this.chkDeleteBeforeAdding.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(364, 26);
            this.label2.TabIndex = 6;
            this.label2.Text = "When you want to append new connections to the DB - uncheck\r\nWhen you want to replace all connections or start from the begining - check\r\n";
            // 
            // frmSaveLIConnectionsToDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 307);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkDeleteBeforeAdding);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.pbLIConnectionsSaveToFile);
            this.Controls.Add(this.pbLICMDBLocation);
            this.Controls.Add(this.txtLICMDBLocation);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveLIConnectionsToDB";
            this.Text = "frmSaveLIConnectionsToDB";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmSaveLIConnectionsToDB_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLICMDBLocation;
        private System.Windows.Forms.Button pbLICMDBLocation;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button pbLIConnectionsSaveToFile;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox chkDeleteBeforeAdding;
        private System.Windows.Forms.Label label2;
    }
}
