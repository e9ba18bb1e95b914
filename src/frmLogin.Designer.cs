namespace licm
{
    partial class frmLogin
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtLinkedInId = new System.Windows.Forms.TextBox();
            this.txtLinkedInPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pbSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "LinkedIn Id (Email):";
            // 
            // txtLinkedInId
            // 
            this.txtLinkedInId.Location = new System.Drawing.Point(141, 33);
            this.txtLinkedInId.Name = "txtLinkedInId";
            this.txtLinkedInId.Size = new System.Drawing.Size(288, 20);
            this.txtLinkedInId.TabIndex = 1;
            // 
            // txtLinkedInPassword
            // 
            this.txtLinkedInPassword.Location = new System.Drawing.Point(141, 68);
            this.txtLinkedInPassword.Name = "txtLinkedInPassword";
            this.txtLinkedInPassword.Size = new System.Drawing.Size(288, 20);
            this.txtLinkedInPassword.TabIndex = 3;
            this.txtLinkedInPassword.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "LinkedIn Password:";
            // 
            // pbSave
            // 
            this.pbSave.Location = new System.Drawing.Point(307, 104);
            this.pbSave.Name = "pbSave";
            this.pbSave.Size = new System.Drawing.Size(122, 23);
            this.pbSave.TabIndex = 4;
            this.pbSave.Text = "Save && Loggin";
            this.pbSave.UseVisualStyleBackColor = true;
            this.pbSave.Click += new System.EventHandler(this.pbSave_Click);
            // 
            // frmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 151);
            this.Controls.Add(this.pbSave);
            this.Controls.Add(this.txtLinkedInPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtLinkedInId);
            this.Controls.Add(this.label1);
            this.Name = "frmLogin";
            this.Text = "Login details";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLinkedInId;
        private System.Windows.Forms.TextBox txtLinkedInPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button pbSave;
    }
}
