/*
 * Runs a repeating import of LinkedIn connection updates from a form. The Start button checks the
 * chosen interval, starts a Windows Forms timer and runs one import at once, and each Tick runs
 * another. Every run records when it happened and shows when the next is due. It passes the
 * start-from date to clsAPIUtils.GetConnectionsUpdates and moves that date forward only after a
 * successful run.
 */
using System;
using System.Windows.Forms;

namespace licm
{
   public class frmLIUpdatesTimer : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components;

      public frmLIUpdatesTimer()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "At LI Updates Timer form", "frmLIUpdatesTimer"));
         // The timer is created in its field initializer rather than in InitializeComponent, so
         // its Tick handler has to be attached here.
         timer.Tick += timer_Tick;
      }





      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
            // The pull timer is not in components, so closing the form stops it here.
            timer.Dispose();
         }

         base.Dispose(disposing);
      }
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.TextBox txtProgress;
      private ComboBox pdEveryMinutes;
      private Label label1;
      private Label label2;
      private Label label6;
      private Button pbLIUpdatesImport;
      private DateTimePicker dtPerformedAt;
      private DateTimePicker dtNextAt;
      private DateTimePicker dtStartImportingFrom;
      private Label label3;
      private Timer timer = new Timer();
      private DateTime fromTime = new DateTime(2056, 1, 8);
      private long iMilliseconds = 5;

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLIUpdatesTimer));
         this.label7 = new System.Windows.Forms.Label();
         this.txtProgress = new System.Windows.Forms.TextBox();
         this.pdEveryMinutes = new System.Windows.Forms.ComboBox();
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label6 = new System.Windows.Forms.Label();
         this.pbLIUpdatesImport = new System.Windows.Forms.Button();
         this.dtPerformedAt = new System.Windows.Forms.DateTimePicker();
         this.dtNextAt = new System.Windows.Forms.DateTimePicker();
         this.dtStartImportingFrom = new System.Windows.Forms.DateTimePicker();
         this.label3 = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // label7
         // 
         this.label7.AutoSize = true;
         this.label7.Location = new System.Drawing.Point(31, 132);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(89, 13);
         this.label7.TabIndex = 22;
         this.label7.Text = "Pull performed at:";
         // 
         // txtProgress
         // 
         this.txtProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.txtProgress.Location = new System.Drawing.Point(12, 240);
         this.txtProgress.Name = "txtProgress";
         this.txtProgress.ReadOnly = true;
         this.txtProgress.Size = new System.Drawing.Size(378, 20);
         this.txtProgress.TabIndex = 19;
         // 
         // pdEveryMinutes
         // 
         this.pdEveryMinutes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.pdEveryMinutes.FormattingEnabled = true;
         this.pdEveryMinutes.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "20",
            "25",
            "30",
            "35",
            "40",
            "45",
            "50",
            "55",
            "60"});
         this.pdEveryMinutes.Location = new System.Drawing.Point(126, 36);
         this.pdEveryMinutes.Name = "pdEveryMinutes";
         this.pdEveryMinutes.Size = new System.Drawing.Size(54, 21);
         this.pdEveryMinutes.TabIndex = 20;
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(31, 163);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(64, 13);
         this.label1.TabIndex = 24;
         this.label1.Text = "Next Pull at:";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(31, 39);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(56, 13);
         this.label2.TabIndex = 25;
         this.label2.Text = "Pull every:";
         // 
         // label6
         // 
         this.label6.AutoSize = true;
         this.label6.Location = new System.Drawing.Point(197, 39);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(46, 13);
         this.label6.TabIndex = 26;
         this.label6.Text = "minutes.";
         // 
         // pbLIUpdatesImport
         // 
         this.pbLIUpdatesImport.Location = new System.Drawing.Point(34, 199);
         this.pbLIUpdatesImport.Name = "pbLIUpdatesImport";
         this.pbLIUpdatesImport.Size = new System.Drawing.Size(146, 23);
         this.pbLIUpdatesImport.TabIndex = 27;
         this.pbLIUpdatesImport.Text = "Start Pull LI Updates";
         this.pbLIUpdatesImport.UseVisualStyleBackColor = true;
         this.pbLIUpdatesImport.Click += new System.EventHandler(this.pbLIUpdatesImport_Click);
         // 
         // dtPerformedAt
         // 
         this.dtPerformedAt.Enabled = false;
         this.dtPerformedAt.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
         this.dtPerformedAt.Location = new System.Drawing.Point(126, 126);
         this.dtPerformedAt.Name = "dtPerformedAt";
         this.dtPerformedAt.Size = new System.Drawing.Size(200, 20);
         this.dtPerformedAt.TabIndex = 28;
         // 
         // dtNextAt
         // 
         this.dtNextAt.Enabled = false;
         this.dtNextAt.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
         this.dtNextAt.Location = new System.Drawing.Point(126, 157);
         this.dtNextAt.Name = "dtNextAt";
         this.dtNextAt.Size = new System.Drawing.Size(200, 20);
         this.dtNextAt.TabIndex = 29;
         // 
         // dtStartImportingFrom
         // 
         this.dtStartImportingFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
         this.dtStartImportingFrom.Location = new System.Drawing.Point(126, 68);
         this.dtStartImportingFrom.Name = "dtStartImportingFrom";
         this.dtStartImportingFrom.Size = new System.Drawing.Size(200, 20);
         this.dtStartImportingFrom.TabIndex = 31;
         // 
         // label3
         // 
         this.label3.AutoSize = true;
         this.label3.Location = new System.Drawing.Point(31, 74);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(89, 13);
         this.label3.TabIndex = 30;
         this.label3.Text = "Start importing at:";
         // 
         // frmLIUpdatesTimer
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(402, 275);
         this.Controls.Add(this.dtStartImportingFrom);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.dtNextAt);
         this.Controls.Add(this.dtPerformedAt);
         this.Controls.Add(this.pbLIUpdatesImport);
         this.Controls.Add(this.label6);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.label7);
         this.Controls.Add(this.txtProgress);
         this.Controls.Add(this.pdEveryMinutes);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.Name = "frmLIUpdatesTimer";
         this.Text = "LinkedIn Import Network Updates using Timer";
         this.Load += new System.EventHandler(this.frmLIUpdatesTimer_Load);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      private void frmLIUpdatesTimer_Load(object sender, EventArgs e)
      {
         // Index 0 selects 5 minutes, so the interval already has a value when Start is pressed.
         pdEveryMinutes.SelectedIndex = 0;

         // The designer sets these pickers to a custom format but gives no pattern, so the pattern
         // is set here.
         dtStartImportingFrom.CustomFormat = "dd/MM/yyyy HH:mm";
         dtNextAt.CustomFormat = "dd/MM/yyyy HH:mm";
         dtPerformedAt.CustomFormat = "dd/MM/yyyy HH:mm";
      }

      private void pbLIUpdatesImport_Click(object sender, EventArgs e)
      {

         if (!clsUtils.IsNumeric(pdEveryMinutes.Text))
         {
            MessageBox.Show("The minutes are invalid");
            return;
         }

         // Disabling the button keeps a second click from starting the timer again, and this form
         // does not enable it again.
         pbLIUpdatesImport.Enabled = false;
         // The interval is in milliseconds, for example 5 minutes becomes 5 * 60 * 1000 = 300000.
         // The same value is used to compute the next run time in PullLIUpdates.
         iMilliseconds = Convert.ToInt32(pdEveryMinutes.Text) * 60 * 1000;
         timer.Interval = (int)iMilliseconds;
         timer.Enabled = true;
         timer.Start();
         PullLIUpdates();
      }

      private void timer_Tick(object sender, EventArgs e)
      {
         // Windows Forms timers raise Tick on the UI thread, so the import runs there and the form
         // does not respond until it returns.
         PullLIUpdates();
      }


      private void PullLIUpdates()
      {
         dtPerformedAt.Value = DateTime.Now;
         // For example, a run at 10:00 with a 5-minute interval shows 10:05 as the next pull.
         dtNextAt.Value = DateTime.Now.AddMilliseconds(iMilliseconds);

         clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Starting a new LI Updtaes Import.", "frmLIUpdatesTimer"));

         clsAPIUtils api = new clsAPIUtils();
         // The next import starts from the time this one began, so each run covers only updates
         // since the previous run. After a failed import the next one starts from the same time.
         if (api.GetConnectionsUpdates(0, 500, dtStartImportingFrom.Value, txtProgress, "frmLIUpdatesTimer"))
         {
            dtStartImportingFrom.Value = dtPerformedAt.Value;
         }
         else
         {
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "LI Updates Import failed: " + api.ErrorMsg, "frmLIUpdatesTimer"));
         }
         txtProgress.Text = "Waiting for next import at: " + dtNextAt.Value;

         // Lets pending window messages, such as repaints of the progress text, be handled before
         // control returns.
         Application.DoEvents();
      }

   }
}
