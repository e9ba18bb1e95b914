/*
 * Shows a message passed to the constructor in a disabled, multiline, bold text box that stretches
 * with the control. The constructor only stores the message, and it is copied into the box when
 * the Load event fires.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace licm
{
    public class ucLICMWelcome : UserControl
    {
        private string _msg;
        private IContainer components;
        private TextBox txtWelcome;

        public ucLICMWelcome(string msg)
        {
            _msg = msg;
            InitializeComponent();
        }

        private void ucLICMWelcome_Load(object sender, EventArgs e)
        {
            txtWelcome.Text = _msg;
            txtWelcome.Refresh();
        }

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
            txtWelcome = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // txtWelcome
            // 
            txtWelcome.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtWelcome.BackColor = System.Drawing.SystemColors.Menu;
            txtWelcome.Enabled = false;
            txtWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtWelcome.Location = new System.Drawing.Point(13, 11);
            txtWelcome.Multiline = true;
            txtWelcome.Name = "txtWelcome";
            txtWelcome.Size = new System.Drawing.Size(306, 273);
            txtWelcome.TabIndex = 0;
            // 
            // ucLICMWelcome
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(txtWelcome);
            Name = "ucLICMWelcome";
            Size = new System.Drawing.Size(334, 296);
            Load += new EventHandler(ucLICMWelcome_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
