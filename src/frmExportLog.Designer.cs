namespace licm
{
    partial class frmExportLog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportLog));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pbSaveToTxtFile = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pbLogTxtLocation = new System.Windows.Forms.Button();
            this.txtLogTxtLocation = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 109);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(378, 23);
            this.progressBar1.TabIndex = 9;
            // 
            // pbSaveToTxtFile
            // 
            this.pbSaveToTxtFile.Location = new System.Drawing.Point(137, 64);
            this.pbSaveToTxtFile.Name = "pbSaveToTxtFile";
            this.pbSaveToTxtFile.Size = new System.Drawing.Size(131, 23);
            this.pbSaveToTxtFile.TabIndex = 8;
            this.pbSaveToTxtFile.Text = "Save to Text file";
            this.pbSaveToTxtFile.UseVisualStyleBackColor = true;
            this.pbSaveToTxtFile.Click += new System.EventHandler(this.pbSaveToTxtFile_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // pbLogTxtLocation
            // 
            this.pbLogTxtLocation.Location = new System.Drawing.Point(355, 26);
            this.pbLogTxtLocation.Name = "pbLogTxtLocation";
            this.pbLogTxtLocation.Size = new System.Drawing.Size(35, 23);
            this.pbLogTxtLocation.TabIndex = 7;
            this.pbLogTxtLocation.Text = "...";
            this.pbLogTxtLocation.UseVisualStyleBackColor = true;
            this.pbLogTxtLocation.Click += new System.EventHandler(this.pbLogTxtLocation_Click);
            // 
            // txtLogTxtLocation
            // 
            this.txtLogTxtLocation.Location = new System.Drawing.Point(12, 26);
            this.txtLogTxtLocation.Name = "txtLogTxtLocation";
            this.txtLogTxtLocation.Size = new System.Drawing.Size(336, 20);
            this.txtLogTxtLocation.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Select or enter the Log.Txt file location:";
            // 
            // frmExportLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 150);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.pbSaveToTxtFile);
            this.Controls.Add(this.pbLogTxtLocation);
            this.Controls.Add(this.txtLogTxtLocation);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportLog";
            this.Text = "frmExportLog";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmExportLog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button pbSaveToTxtFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button pbLogTxtLocation;
        private System.Windows.Forms.TextBox txtLogTxtLocation;
        private System.Windows.Forms.Label label1;
    }
}
