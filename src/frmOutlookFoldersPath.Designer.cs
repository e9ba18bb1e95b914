namespace licm
{
    partial class frmOutlookFoldersPath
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFoderPath = new System.Windows.Forms.TextBox();
            this.lstFolderNames = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtFoderPath
            // 
            this.txtFoderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFoderPath.Location = new System.Drawing.Point(12, 32);
            this.txtFoderPath.Name = "txtFoderPath";
            this.txtFoderPath.ReadOnly = true;
            this.txtFoderPath.Size = new System.Drawing.Size(292, 20);
            this.txtFoderPath.TabIndex = 0;
            // 
            // lstFolderNames
            // 
            this.lstFolderNames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFolderNames.FormattingEnabled = true;
            this.lstFolderNames.Location = new System.Drawing.Point(13, 93);
            this.lstFolderNames.Name = "lstFolderNames";
            this.lstFolderNames.Size = new System.Drawing.Size(292, 173);
            this.lstFolderNames.TabIndex = 1;
            this.lstFolderNames.DoubleClick += new System.EventHandler(this.lstFolderNames_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "The selected path:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(219, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Double click on the folder name to drill down:";
            // 
            // frmOutlookFoldersPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 296);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstFolderNames);
            this.Controls.Add(this.txtFoderPath);
            this.Name = "frmOutlookFoldersPath";
            this.Text = "Select the Outlook Folder";
            this.Load += new System.EventHandler(this.frmOutlookFoldersPath_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtFoderPath;
        private System.Windows.Forms.ListBox lstFolderNames;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
