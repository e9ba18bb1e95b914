namespace jalvenix
{
	partial class frmShowSQLForm
	{
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.TextBox txtSelection;
		internal System.Windows.Forms.TextBox txtSQL;
		internal System.Windows.Forms.Button OK_PB;
		internal System.Windows.Forms.Button Cancel_PB;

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
			txtSelection = new System.Windows.Forms.TextBox();
			txtSQL = new System.Windows.Forms.TextBox();
			OK_PB = new System.Windows.Forms.Button();
			Cancel_PB = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//txtSelection
			//
			this.txtSelection.Location = new System.Drawing.Point(12, 12);
			this.txtSelection.Multiline = true;
			this.txtSelection.Name = "txtSelection";
			this.txtSelection.ReadOnly = true;
			this.txtSelection.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSelection.Size = new System.Drawing.Size(415, 90);
			this.txtSelection.TabIndex = 0;
			//
			//txtSQL
			//
			this.txtSQL.Location = new System.Drawing.Point(12, 110);
			this.txtSQL.Multiline = true;
			this.txtSQL.Name = "txtSQL";
			this.txtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSQL.Size = new System.Drawing.Size(415, 150);
			this.txtSQL.TabIndex = 1;
			//
			//OK_PB
			//
			this.OK_PB.Location = new System.Drawing.Point(12, 270);
			this.OK_PB.Name = "OK_PB";
			this.OK_PB.Size = new System.Drawing.Size(117, 24);
			this.OK_PB.TabIndex = 2;
			this.OK_PB.Text = "OK";
			this.OK_PB.UseVisualStyleBackColor = true;
			this.OK_PB.Click += new System.EventHandler(this.OK_PB_Click);
			//
			//Cancel_PB
			//
			this.Cancel_PB.Location = new System.Drawing.Point(144, 270);
			this.Cancel_PB.Name = "Cancel_PB";
			this.Cancel_PB.Size = new System.Drawing.Size(117, 24);
			this.Cancel_PB.TabIndex = 3;
			this.Cancel_PB.Text = "Cancel";
			this.Cancel_PB.UseVisualStyleBackColor = true;
			this.Cancel_PB.Click += new System.EventHandler(this.Cancel_PB_Click);
			//
			//frmShowSQLForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(439, 306);
			this.Controls.Add(this.Cancel_PB);
			this.Controls.Add(this.OK_PB);
			this.Controls.Add(this.txtSQL);
			this.Controls.Add(this.txtSelection);
			this.Name = "frmShowSQLForm";
			this.Text = "Selection SQL";
			this.Load += new System.EventHandler(this.frmShowSQLForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
