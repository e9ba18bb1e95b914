namespace licm
{
    partial class frmLIConEmailAlternatives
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLIConEmailAlternatives));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtAPILastName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAPIFirstName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSearchForAlternatives = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ckCheckLastName = new System.Windows.Forms.CheckBox();
            this.ckCheckFirstName = new System.Windows.Forms.CheckBox();
            this.txtCSVLastName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCSVFirstName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 206);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(495, 155);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtAPILastName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtAPIFirstName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(13, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(494, 72);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "API Imported member";
            // 
            // txtAPILastName
            // 
            this.txtAPILastName.Location = new System.Drawing.Point(105, 43);
            this.txtAPILastName.Name = "txtAPILastName";
            this.txtAPILastName.ReadOnly = true;
            this.txtAPILastName.Size = new System.Drawing.Size(370, 20);
            this.txtAPILastName.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Last Name:";
            // 
            // txtAPIFirstName
            // 
            this.txtAPIFirstName.Location = new System.Drawing.Point(105, 17);
            this.txtAPIFirstName.Name = "txtAPIFirstName";
            this.txtAPIFirstName.ReadOnly = true;
            this.txtAPIFirstName.Size = new System.Drawing.Size(370, 20);
            this.txtAPIFirstName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "First Name:";
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(36, 36);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsExit,
            this.toolStripSeparator1,
            this.tsSearchForAlternatives});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(519, 43);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsExit
            // 
            this.tsExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsExit.Image = ((System.Drawing.Image)(resources.GetObject("tsExit.Image")));
            this.tsExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsExit.Name = "tsExit";
            this.tsExit.Size = new System.Drawing.Size(40, 40);
            this.tsExit.ToolTipText = "Close window";
            this.tsExit.Click += new System.EventHandler(this.tsExit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 43);
            // 
            // tsSearchForAlternatives
            // 
            this.tsSearchForAlternatives.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSearchForAlternatives.Image = ((System.Drawing.Image)(resources.GetObject("tsSearchForAlternatives.Image")));
            this.tsSearchForAlternatives.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSearchForAlternatives.Name = "tsSearchForAlternatives";
            this.tsSearchForAlternatives.Size = new System.Drawing.Size(40, 40);
            this.tsSearchForAlternatives.ToolTipText = "Search for alternative matching members in the CSV file";
            this.tsSearchForAlternatives.Click += new System.EventHandler(this.tsSearchForAlternatives_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.ckCheckLastName);
            this.groupBox2.Controls.Add(this.ckCheckFirstName);
            this.groupBox2.Controls.Add(this.txtCSVLastName);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtCSVFirstName);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2.Location = new System.Drawing.Point(13, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(494, 72);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Search for this name in the CSV file:";
            // 
            // ckCheckLastName
            // 
            this.ckCheckLastName.AutoSize = true;
            this.ckCheckLastName.Location = new System.Drawing.Point(76, 46);
            this.ckCheckLastName.Name = "ckCheckLastName";
            this.ckCheckLastName.Size = new System.Drawing.Size(15, 14);
            this.ckCheckLastName.TabIndex = 5;
            this.ckCheckLastName.UseVisualStyleBackColor = true;
            // 
            // ckCheckFirstName
            // 
            this.ckCheckFirstName.AutoSize = true;
            this.ckCheckFirstName.Checked = true;
            this.ckCheckFirstName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckCheckFirstName.Location = new System.Drawing.Point(76, 20);
            this.ckCheckFirstName.Name = "ckCheckFirstName";
            this.ckCheckFirstName.Size = new System.Drawing.Size(15, 14);
            this.ckCheckFirstName.TabIndex = 4;
            this.ckCheckFirstName.UseVisualStyleBackColor = true;
            // 
            // txtCSVLastName
            // 
            this.txtCSVLastName.Location = new System.Drawing.Point(105, 43);
            this.txtCSVLastName.Name = "txtCSVLastName";
            this.txtCSVLastName.Size = new System.Drawing.Size(370, 20);
            this.txtCSVLastName.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Last Name:";
            // 
            // txtCSVFirstName
            // 
            this.txtCSVFirstName.Location = new System.Drawing.Point(105, 17);
            this.txtCSVFirstName.Name = "txtCSVFirstName";
            this.txtCSVFirstName.Size = new System.Drawing.Size(370, 20);
            this.txtCSVFirstName.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "First Name:";
            // 
            // frmLIConEmailAlternatives
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(519, 373);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLIConEmailAlternatives";
            this.Text = "Email Alternatives";
            this.Load += new System.EventHandler(this.frmLIConEmailAlternatives_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsExit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.TextBox txtAPILastName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtAPIFirstName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtCSVLastName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCSVFirstName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox ckCheckLastName;
        private System.Windows.Forms.CheckBox ckCheckFirstName;
        private System.Windows.Forms.ToolStripButton tsSearchForAlternatives;
    }
}
