/*
 * Lets the user compose one message and send it to the recipients passed in as a dictionary,
 * either through LinkedIn messaging (type 1) or by email (type 2), using clsAPIUtils. Message
 * templates are kept in the EmailsFormats table through OleDb. The subject box lists them,
 * choosing one loads its body and HTML flag, Save replaces the template with the same subject and
 * Remove deletes it, and each change reloads the list. Send checks the acceptance box, the subject
 * and the body, asks for confirmation, then passes the subject, body and send options to the API
 * call chosen by the message type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace licm
{
   public class frmSendMessage : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// The message type sets only the caption here. Any value other than 1 or 2 keeps the
      /// designer caption, lists no templates and makes Send do nothing after its checks.
      /// </summary>
      public frmSendMessage(Dictionary<string, string> ids, int messagetype)
      {
         //
         // Required for Windows Form Designer support.
         //
         InitializeComponent();

         _ids = ids;
         _messagetype = messagetype;

         switch (messagetype)
         {
            case 1:
               {
                  Text = "Send Message by LinkedIn Messaging.";
                  break;
               }
            case 2:
               {
                  Text = "Send Message by Emails.";
                  break;
               }
         }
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
         }
         base.Dispose(disposing);
        
      }

      private GroupBox group1;
      private Label label2;
      private Label label1;
      private ComboBox pdSubject;
      private Button pbSave;
      private Button pbRemove;
      private Label label3;
      private Label label4;
      
      private System.Windows.Forms.RichTextBox txtBody;
      private System.Windows.Forms.Button pbSend;
      private System.Windows.Forms.CheckBox ckIsHTML;
      private CheckBox ckCopyMe;
      private CheckBox ckAccept;

      /// <summary>
      /// These recipients are handed to the API unchanged, and this form never reads or edits them.
      /// </summary>
      private Dictionary<string, string> _ids = new Dictionary<string, string>();
      private int _messagetype = 1;
      /// <summary>
      /// Holds the reason for the last failed delete so that callers of RemoveSelectedMessage can
      /// show it.
      /// </summary>
      private string _errmsg = "";

      private RadioButton rbSend1ToAll;
      private RadioButton rbSendPersonalized;
      private Label label5;
      private NumericUpDown numInBatch;
      private Label label6;
      private ComboBox pdStartWith;
      private Label label7;

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.group1 = new System.Windows.Forms.GroupBox();
         this.ckAccept = new System.Windows.Forms.CheckBox();
         this.label2 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.pdSubject = new System.Windows.Forms.ComboBox();
         this.pbSave = new System.Windows.Forms.Button();
         this.pbRemove = new System.Windows.Forms.Button();
         this.label3 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.txtBody = new System.Windows.Forms.RichTextBox();
         this.pbSend = new System.Windows.Forms.Button();
         this.ckIsHTML = new System.Windows.Forms.CheckBox();
         this.ckCopyMe = new System.Windows.Forms.CheckBox();
         this.rbSend1ToAll = new System.Windows.Forms.RadioButton();
         this.rbSendPersonalized = new System.Windows.Forms.RadioButton();
         this.label5 = new System.Windows.Forms.Label();
         this.numInBatch = new System.Windows.Forms.NumericUpDown();
         this.label6 = new System.Windows.Forms.Label();
         this.pdStartWith = new System.Windows.Forms.ComboBox();
         this.label7 = new System.Windows.Forms.Label();
         this.group1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numInBatch)).BeginInit();
         this.SuspendLayout();
         // 
         // group1
         // 
         this.group1.Controls.Add(this.ckAccept);
         this.group1.Controls.Add(this.label2);
         this.group1.Controls.Add(this.label1);
         this.group1.Location = new System.Drawing.Point(12, 12);
         this.group1.Name = "group1";
         this.group1.Size = new System.Drawing.Size(541, 59);
         this.group1.TabIndex = 0;
         this.group1.TabStop = false;
         // 
         // ckAccept
         // 
         this.ckAccept.AutoSize = true;
         this.ckAccept.Location = new System.Drawing.Point(374, 36);
         this.ckAccept.Name = "ckAccept";
         this.ckAccept.Size = new System.Drawing.Size(106, 17);
         this.ckAccept.TabIndex = 2;
         this.ckAccept.Text = "I accept the term";
         this.ckAccept.UseVisualStyleBackColor = true;
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(11, 37);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(343, 13);
         this.label2.TabIndex = 1;
         this.label2.Text = "Do not abuse the application and contacts by sending spam messages.";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label1.ForeColor = System.Drawing.Color.Red;
         this.label1.Location = new System.Drawing.Point(7, 11);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(80, 20);
         this.label1.TabIndex = 0;
         this.label1.Text = "Notice !!!";
         // 
         // pdSubject
         // 
         this.pdSubject.FormattingEnabled = true;
         this.pdSubject.Location = new System.Drawing.Point(13, 153);
         this.pdSubject.Name = "pdSubject";
         this.pdSubject.Size = new System.Drawing.Size(468, 21);
         this.pdSubject.TabIndex = 1;
         this.pdSubject.SelectedIndexChanged += new System.EventHandler(this.pdSubject_SelectedIndexChanged);
         // 
         // pbSave
         // 
         this.pbSave.Location = new System.Drawing.Point(487, 153);
         this.pbSave.Name = "pbSave";
         this.pbSave.Size = new System.Drawing.Size(75, 23);
         this.pbSave.TabIndex = 2;
         this.pbSave.Text = "Save";
         this.pbSave.UseVisualStyleBackColor = true;
         this.pbSave.Click += new System.EventHandler(this.pbSave_Click);
         // 
         // pbRemove
         // 
         this.pbRemove.Location = new System.Drawing.Point(568, 153);
         this.pbRemove.Name = "pbRemove";
         this.pbRemove.Size = new System.Drawing.Size(75, 23);
         this.pbRemove.TabIndex = 3;
         this.pbRemove.Text = "Remove";
         this.pbRemove.UseVisualStyleBackColor = true;
         this.pbRemove.Click += new System.EventHandler(this.pbRemove_Click);
         // 
         // label3
         // 
         this.label3.AutoSize = true;
         this.label3.Location = new System.Drawing.Point(9, 131);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(116, 13);
         this.label3.TabIndex = 4;
         this.label3.Text = "Enter or Select Subject";
         // 
         // label4
         // 
         this.label4.AutoSize = true;
         this.label4.Location = new System.Drawing.Point(9, 184);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(89, 13);
         this.label4.TabIndex = 5;
         this.label4.Text = "Message content";
         // 
         // txtBody
         // 
         this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.txtBody.Location = new System.Drawing.Point(12, 208);
         this.txtBody.Name = "txtBody";
         this.txtBody.Size = new System.Drawing.Size(629, 231);
         this.txtBody.TabIndex = 6;
         this.txtBody.Text = "";
         // 
         // pbSend
         // 
         this.pbSend.Location = new System.Drawing.Point(568, 458);
         this.pbSend.Name = "pbSend";
         this.pbSend.Size = new System.Drawing.Size(75, 23);
         this.pbSend.TabIndex = 7;
         this.pbSend.Text = "Send";
         this.pbSend.UseVisualStyleBackColor = true;
         this.pbSend.Click += new System.EventHandler(this.pbSend_Click);
         // 
         // ckIsHTML
         // 
         this.ckIsHTML.AutoSize = true;
         this.ckIsHTML.Location = new System.Drawing.Point(113, 183);
         this.ckIsHTML.Name = "ckIsHTML";
         this.ckIsHTML.Size = new System.Drawing.Size(442, 17);
         this.ckIsHTML.TabIndex = 9;
         this.ckIsHTML.Text = "Message is HTML. Notice - only messages sent by LI messaging can not contain HTML" +
                              ".";
         this.ckIsHTML.UseVisualStyleBackColor = true;
         // 
         // ckCopyMe
         // 
         this.ckCopyMe.AutoSize = true;
         this.ckCopyMe.Location = new System.Drawing.Point(13, 446);
         this.ckCopyMe.Name = "ckCopyMe";
         this.ckCopyMe.Size = new System.Drawing.Size(142, 17);
         this.ckCopyMe.TabIndex = 10;
         this.ckCopyMe.Text = "Copy me to the message";
         this.ckCopyMe.UseVisualStyleBackColor = true;
         // 
         // rbSend1ToAll
         // 
         this.rbSend1ToAll.AutoSize = true;
         this.rbSend1ToAll.Checked = true;
         this.rbSend1ToAll.Location = new System.Drawing.Point(12, 77);
         this.rbSend1ToAll.Name = "rbSend1ToAll";
         this.rbSend1ToAll.Size = new System.Drawing.Size(127, 17);
         this.rbSend1ToAll.TabIndex = 11;
         this.rbSend1ToAll.TabStop = true;
         this.rbSend1ToAll.Text = "Send One Email to All";
         this.rbSend1ToAll.UseVisualStyleBackColor = true;
         this.rbSend1ToAll.CheckedChanged += new System.EventHandler(this.rbSend1ToAll_CheckedChanged);
         // 
         // rbSendPersonalized
         // 
         this.rbSendPersonalized.AutoSize = true;
         this.rbSendPersonalized.Location = new System.Drawing.Point(386, 78);
         this.rbSendPersonalized.Name = "rbSendPersonalized";
         this.rbSendPersonalized.Size = new System.Drawing.Size(216, 17);
         this.rbSendPersonalized.TabIndex = 12;
         this.rbSendPersonalized.Text = "Send each contact a Personalized Email";
         this.rbSendPersonalized.UseVisualStyleBackColor = true;
         this.rbSendPersonalized.CheckedChanged += new System.EventHandler(this.rbSendPersonalized_CheckedChanged);
         // 
         // label5
         // 
         this.label5.AutoSize = true;
         this.label5.Location = new System.Drawing.Point(26, 101);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(99, 13);
         this.label5.TabIndex = 13;
         this.label5.Text = "Send in batches of:";
         // 
         // numInBatch
         // 
         this.numInBatch.Increment = new decimal(new int[] {
            25,
            0,
            0,
            0});
         this.numInBatch.Location = new System.Drawing.Point(131, 99);
         this.numInBatch.Name = "numInBatch";
         this.numInBatch.Size = new System.Drawing.Size(70, 20);
         this.numInBatch.TabIndex = 14;
         // 
         // label6
         // 
         this.label6.AutoSize = true;
         this.label6.Location = new System.Drawing.Point(207, 101);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(73, 13);
         this.label6.TabIndex = 15;
         this.label6.Text = "( 0 - all in one)";
         // 
         // pdStartWith
         // 
         this.pdStartWith.FormattingEnabled = true;
         this.pdStartWith.Items.AddRange(new object[] {
            "Dear xxxxx",
            "Hi xxxxx",
            "Shalom xxxx",
            "Ahalan  xxxxx"});
         this.pdStartWith.Location = new System.Drawing.Point(473, 102);
         this.pdStartWith.Name = "pdStartWith";
         this.pdStartWith.Size = new System.Drawing.Size(129, 21);
         this.pdStartWith.TabIndex = 16;
         // 
         // label7
         // 
         this.label7.AutoSize = true;
         this.label7.Location = new System.Drawing.Point(403, 105);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(54, 13);
         this.label7.TabIndex = 17;
         this.label7.Text = "Start with:";
         // 
         // frmSendMessage
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(653, 493);
         this.Controls.Add(this.label7);
         this.Controls.Add(this.pdStartWith);
         this.Controls.Add(this.label6);
         this.Controls.Add(this.numInBatch);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.rbSendPersonalized);
         this.Controls.Add(this.rbSend1ToAll);
         this.Controls.Add(this.ckCopyMe);
         this.Controls.Add(this.ckIsHTML);
         this.Controls.Add(this.pbSend);
         this.Controls.Add(this.txtBody);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.pbRemove);
         this.Controls.Add(this.pbSave);
         this.Controls.Add(this.pdSubject);
         this.Controls.Add(this.group1);
         this.Name = "frmSendMessage";
         this.Text = "Send Message";
         this.Load += new System.EventHandler(this.frmSendMessage_Load);
         this.group1.ResumeLayout(false);
         this.group1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numInBatch)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      private void pbSend_Click(object sender, System.EventArgs e)
      {
         clsAPIUtils api;
         if (!ckAccept.Checked)
         {
            MessageBox.Show("You must accept the term of sending LI contacts messages in the top box.");
            return;
         }

         if (pdSubject.Text.Length == 0)
         {
            MessageBox.Show("You must enter or select a subject.");
            return;
         }

         if (txtBody.Text.Length == 0)
         {
            MessageBox.Show("You must enter a message content.");
            return;
         }

         if (MessageBox.Show("Are you sure that you want to send the message. Remember - no SPAMING !!! Press OK to send.", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
         {
            return;
         }

         int iSendI = 1; // Send single message to all
         
         // When personalized sending is chosen the mode becomes 2, and the batch size is still
         // passed even though its control is then disabled.
         if (rbSendPersonalized.Checked)
         {
            iSendI = 2;
         }


         api = new clsAPIUtils();

         switch (_messagetype)
         {
            case 1:
               {
               // Only LinkedIn messages get this check. Any & in the body brings up the warning,
               // even one already written as &amp;.
               if ( txtBody.Text.IndexOf("&") >= 0)
                  {
                     if (MessageBox.Show("Notice - LI Messages fail to send when the charcter & is in the text, unless it is used as: &amp;   Please check your text befoe sending it. To stop sending and check, press Cancel.", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                     {
                        return;
                     }
                  }

                  // The batch size comes from a spinner that steps by 25, where its label gives 0
                  // as all in one. The greeting is passed as typed or chosen.
                  bool bOk = api.SendLIMessages(_ids, ckCopyMe.Checked, pdSubject.Text, txtBody.Text, iSendI, (int)numInBatch.Value,pdStartWith.Text);
                  if (bOk)
                  {
                     MessageBox.Show("Message was successfuly sent.");
                     // The dialog closes only on success. On failure it stays open with the text
                     // intact so the user can try again.
                     Close();
                  }
                  else
                  {
                     MessageBox.Show("There seems to be a problem sending. Reason: " + api.ErrorMsg);
                  }
                  break;
               }
            case 2:
               {
                  bool bOk = api.SendEmails(_ids, ckCopyMe.Checked, pdSubject.Text, txtBody.Text, iSendI, (int)numInBatch.Value, pdStartWith.Text,ckIsHTML.Checked);
                  if (bOk)
                  {
                     MessageBox.Show("Message was successfuly sent.");
                     Close();
                  }
                  else
                  {
                     MessageBox.Show("There seems to be a problem sending. Reason: " + api.ErrorMsg);
                  }

                  break;
               }
         }
      }


      private void frmSendMessage_Load(object sender, EventArgs e)
      {
         pdStartWith.SelectedIndex = 0;
         // The designer already checks this button, so setting it raises no CheckedChanged event,
         // and refreshOptions is called directly to set the controls' state.
         rbSend1ToAll.Checked = true;
         refreshOptions();
         initSavedMessagesPD();

         if (_messagetype == 1)
         {
            // The HTML flag is locked for LinkedIn messages, in line with the template list, which
            // offers only non-HTML templates for this type.
            ckIsHTML.Enabled = false;
         }
      }


      private void rbSend1ToAll_CheckedChanged(object sender, EventArgs e)
      {
         refreshOptions();
      }


      private void rbSendPersonalized_CheckedChanged(object sender, EventArgs e)
      {
         refreshOptions();
      }


      /// <summary>
      /// Both radio handlers call this, so it runs on every switch. The batch size applies only
      /// when one message goes to all, and the greeting applies only to personalized messages.
      /// </summary>
      private void refreshOptions()
      {
         if (rbSend1ToAll.Checked)
         {
            numInBatch.Enabled = true;
            pdStartWith.Enabled = false;
         }

         if (rbSendPersonalized.Checked)
         {
            numInBatch.Enabled = false;
            pdStartWith.Enabled = true;
         }
      }


      private void loadSavedMessage()
      {
         string strQuery;


         // The template is looked up by its Title column, while RemoveSelectedMessage deletes by
         // Subject. pbSave writes the same text to both columns, which keeps the two lookups in
         // step.
         strQuery = "SELECT * FROM EmailsFormats WHERE Title = @title";
         var objConnection = new OleDbConnection(clsGlobals.ConnectionString);

         try
         {
            var objCommand = new OleDbCommand(strQuery);
            objCommand.Parameters.AddWithValue("@title", pdSubject.Text);
            objCommand.Connection = objConnection;
            objConnection.Open();

            OleDbDataReader objReader = objCommand.ExecuteReader();

            // If several rows match, the last one read fills the form. If none match, as with a
            // newly typed subject, the body and flag are left as they are. A null IsHTML makes the
            // cast throw, and the catch below reports the error.
            while (objReader.Read())
            {
               if (objReader.GetValue(0).ToString().Length > 0)
               {
                  txtBody.Text = objReader["Content"].ToString();
                  ckIsHTML.Checked = (bool)objReader["IsHTML"];
               }
            }

            objCommand.Connection.Close();
            objReader.Close();
            objConnection.Close();



         }
         catch (Exception eX)
         {
            objConnection.Close();
            MessageBox.Show("Could not load selected message. Reason: " + eX.Message);

         }
      }


      private void initSavedMessagesPD()
      {
         string strQuery;

         pdSubject.Items.Clear();
         // A blank entry is always first, before any stored template.
         pdSubject.Items.Add("");

         strQuery = "SELECT * FROM EmailsFormats";
         var objConnection = new OleDbConnection(clsGlobals.ConnectionString);
         
         try
         {
            var objCommand = new OleDbCommand(strQuery);
            objCommand.Connection = objConnection;
            objConnection.Open();

            OleDbDataReader objReader = objCommand.ExecuteReader();

            while (objReader.Read())
            {
               // Rows whose first column is empty are skipped. The first column's text is what
               // appears in the list, and when it is chosen it is matched against Title.
               if (objReader.GetValue(0).ToString().Length > 0)
               {
                  // For LinkedIn messages only non-HTML templates are offered, while for email
                  // every template is offered.
                  if ( _messagetype == 1 && !(bool)objReader["IsHTML"])
                  {
                     pdSubject.Items.Add(objReader.GetValue(0).ToString());
                  }
                  if (_messagetype == 2)
                  {
                     pdSubject.Items.Add(objReader.GetValue(0).ToString());
                  }
               }
            }

            objCommand.Connection.Close();
            objReader.Close();
            objConnection.Close();



         }
         catch (Exception eX)
         {
            objConnection.Close();
            MessageBox.Show("Could not load save messages. Reason: " + eX.Message);

         }

         
      }

      private void pdSubject_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Choosing any entry, including the blank one, runs a database lookup for the chosen
         // text.
         loadSavedMessage();
      }

      private void pbSave_Click(object sender, EventArgs e)
      {
         if (txtBody.Text.Length == 0)
         {
            MessageBox.Show("Please enter the Message body. It is empty.");
            return;
         }

         if (pdSubject.Text.Length == 0)
         {
            MessageBox.Show("Please enter the  Message subject. It is empty.");
            return;
         }

         // Deleting first makes Save overwrite a template with the same subject. If the delete
         // fails, the error is shown but the insert still runs.
         if (!RemoveSelectedMessage())
         {
            MessageBox.Show("Could not delete message. Reason: " + _errmsg);
         }

         var objConnection = new OleDbConnection(clsGlobals.ConnectionString);
         try
         {

           const string strQuery1 = "INSERT INTO EmailsFormats (Title, Subject, Content, IsHTML) Values(@title, @subject, @body, @ishtml)";

            var objCommand = new OleDbCommand(strQuery1);
            // OleDb binds parameters by position, so these calls must stay in the same order as
            // the placeholders in the INSERT. The subject text fills both Title and Subject, and
            // the body is stored trimmed.
            objCommand.Parameters.AddWithValue("@title", pdSubject.Text);
            objCommand.Parameters.AddWithValue("@subject", pdSubject.Text);
            objCommand.Parameters.AddWithValue("@body", txtBody.Text.Trim());
            objCommand.Parameters.AddWithValue("@ishtml", ckIsHTML.Checked);

            objCommand.Connection = objConnection;
            objConnection.Open();

            objCommand.ExecuteNonQuery();


            objCommand.Connection.Close();
            
            // Reloading refills the list so the new template appears at once.
            initSavedMessagesPD();
          }
         catch (Exception eX)
         {
            objConnection.Close();
            MessageBox.Show("Could not save message. Reason: " + eX.Message);

         }

    
      }

      private void pbRemove_Click(object sender, EventArgs e)
      {
         if (pdSubject.Text.Length == 0)
         {
            MessageBox.Show("Please enter the  Message subject. It is empty.");
            return;
         }

         if (RemoveSelectedMessage())
         {
            // The fields are cleared only after a successful delete, and on failure they are kept
            // so the user can try again.
            pdSubject.Text = "";
            txtBody.Text = "";
         }
         else
         {
            MessageBox.Show("Could not delete message. Reason: " + _errmsg);
         }
      }

      private bool RemoveSelectedMessage()
      {
         string strQuery;

         var objConnection = new OleDbConnection(clsGlobals.ConnectionString);
         try
         {
             // Every row with this subject is removed, and a subject with no stored row is not
             // treated as an error.
             strQuery = "DELETE FROM EmailsFormats WHERE Subject = @subject;";

            var objCommand = new OleDbCommand(strQuery);
            objCommand.Parameters.AddWithValue("@subject", pdSubject.Text);
            objCommand.Connection = objConnection;
            objConnection.Open();

            objCommand.ExecuteNonQuery();


            objCommand.Connection.Close();

            // The list is reloaded here, so both Remove and Save refresh it after deleting.
            initSavedMessagesPD();
            return true;
         }
         catch (Exception eX)
         {
            objConnection.Close();
            _errmsg = eX.Message;
            return false;
         }
      }
   }
}
