namespace licm
{
    partial class ucLIRSSFeedURL
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOutlookFolderPath;
        private System.Windows.Forms.Button pbFindFolderPath;
        private System.Windows.Forms.Button pbImportFeed;
        private System.Windows.Forms.TextBox txtProgress;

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
            this.label1 = new System.Windows.Forms.Label();
            this.txtOutlookFolderPath = new System.Windows.Forms.TextBox();
            this.pbFindFolderPath = new System.Windows.Forms.Button();
            this.pbImportFeed = new System.Windows.Forms.Button();
            this.txtProgress = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Outlook folder of the LI RSS Network Updates feed:";
            // 
            // txtOutlookFolderPath
            // 
            this.txtOutlookFolderPath.Location = new System.Drawing.Point(15, 36);
            this.txtOutlookFolderPath.Name = "txtOutlookFolderPath";
            this.txtOutlookFolderPath.Size = new System.Drawing.Size(380, 20);
            this.txtOutlookFolderPath.TabIndex = 1;
            // 
            // pbFindFolderPath
            // 
            this.pbFindFolderPath.Location = new System.Drawing.Point(401, 34);
            this.pbFindFolderPath.Name = "pbFindFolderPath";
            this.pbFindFolderPath.Size = new System.Drawing.Size(110, 23);
            this.pbFindFolderPath.TabIndex = 2;
            this.pbFindFolderPath.Text = "Find Folder";
            this.pbFindFolderPath.UseVisualStyleBackColor = true;
            this.pbFindFolderPath.Click += new System.EventHandler(this.pbFindFolderPath_Click);
            // 
            // pbImportFeed
            // 
            this.pbImportFeed.Location = new System.Drawing.Point(15, 68);
            this.pbImportFeed.Name = "pbImportFeed";
            this.pbImportFeed.Size = new System.Drawing.Size(170, 23);
            this.pbImportFeed.TabIndex = 3;
            this.pbImportFeed.Text = "Save Path && Import Feed";
            this.pbImportFeed.UseVisualStyleBackColor = true;
            this.pbImportFeed.Click += new System.EventHandler(this.pbImportFeed_Click);
            // 
            // txtProgress
            // 
            this.txtProgress.Location = new System.Drawing.Point(15, 104);
            this.txtProgress.Name = "txtProgress";
            this.txtProgress.ReadOnly = true;
            this.txtProgress.Size = new System.Drawing.Size(496, 20);
            this.txtProgress.TabIndex = 4;
            // 
            // ucLIRSSFeedURL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtProgress);
            this.Controls.Add(this.pbImportFeed);
            this.Controls.Add(this.pbFindFolderPath);
            this.Controls.Add(this.txtOutlookFolderPath);
            this.Controls.Add(this.label1);
            this.Name = "ucLIRSSFeedURL";
            this.Size = new System.Drawing.Size(530, 140);
            this.Load += new System.EventHandler(this.ucLIRSSFeedURL_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
