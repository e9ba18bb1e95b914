/*
 * Builds a filter dialog for a report query and turns the user's entries into an extra WHERE
 * condition. On load, BuildFields runs the report SQL, cut before WHERE and ORDER, only to read
 * column names and types. It keeps the columns named in clsGlobals.CurrSelectionFields and adds
 * one row of input controls for each, named after the column plus a suffix. PraseSQL later walks
 * the tagged labels, finds each row's controls by those names, and joins the filled rows with AND
 * into clsGlobals.CurrReportSQL. It also writes a readable summary to
 * clsGlobals.CurrReportFomatedSelection. OK and Show SQL both call PraseSQL; Don't Select closes
 * without it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data;

using System.Data.OleDb;
using licm;

namespace jalvenix
{
	/// <summary>
	/// Fields, the layout counters and the two saved SQL strings are shared by BuildFields, the Add
	/// methods and PraseSQL; a row's controls are found again only through the field name plus a
	/// fixed suffix.
	/// </summary>
	public class frmDataFilterForm
		: System.Windows.Forms.Form
	{

		#region " Windows Form Designer generated code "

		public frmDataFilterForm() : base()
		{

			//This call is required by the Windows Form Designer.
			InitializeComponent();

		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit Dispose call, not from the
			// finalizer path.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Button SHowSQL_PB;
		internal System.Windows.Forms.Button Cancel_PB;
		internal System.Windows.Forms.Button Execute_PB;
		/// <summary>
		/// Vertical spacing of one field row in pixels; a list row uses three of these.
		/// </summary>
		private int lcRowHight = 25;
		/// <summary>
		/// Row counter advanced by BuildFields before each field; lcRowY is derived from it and
		/// read by every Add method, so it must be set before each Add call.
		/// </summary>
		private int lcRow = 0;
		private int lcRowY = 0;
		/// <summary>
		/// Left edge of the field labels; set in the Load handler before BuildFields runs.
		/// </summary>
		private int Col1X = 0;
		/// <summary>
		/// Left edge of the first input of each row; the To controls are placed relative to it.
		/// </summary>
		private int Col2X = 0;
		/// <summary>
		/// Holds the selectable fields, one row for each reader column at most. Each row is name,
		/// type (or "Combo"/"List") and the column ordinal in the reader.
		/// </summary>
		private string[,] Fields = new string[20,3];
		/// <summary>
		/// Report SQL cut before WHERE and ORDER; used only to read the column metadata.
		/// </summary>
		private string BaseSelection = "";
		/// <summary>
		/// Full report SQL as it was at load; PraseSQL rebuilds from it on each call, so using Show
		/// SQL and then OK does not add the filter twice.
		/// </summary>
		private string OrgSelection = "";

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			GroupBox1 = new System.Windows.Forms.GroupBox();
			Label1 = new System.Windows.Forms.Label();
			SHowSQL_PB = new System.Windows.Forms.Button();
			Cancel_PB = new System.Windows.Forms.Button();
			Execute_PB = new System.Windows.Forms.Button();
			GroupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			//GroupBox1
			//
			this.GroupBox1.Controls.Add(Label1);
			this.GroupBox1.Location = new System.Drawing.Point(12, 12);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(415, 53);
			this.GroupBox1.TabIndex = 5;
			this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Selection Instructions";
			//
			//Label1
			//
			Label1.AutoSize = true;
			Label1.Location = new System.Drawing.Point(6, 16);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(39, 13);
			Label1.TabIndex = 0;
            Label1.Text = "Label1";
			//
			//SHowSQL_PB
			//
			this.SHowSQL_PB.Location = new System.Drawing.Point(279, 358);
			this.SHowSQL_PB.Name = "SHowSQL_PB";
			this.SHowSQL_PB.Size = new System.Drawing.Size(110, 23);
			this.SHowSQL_PB.TabIndex = 10;
            this.SHowSQL_PB.Text = "Show SQL";
			this.SHowSQL_PB.UseVisualStyleBackColor = true;
			this.SHowSQL_PB.Click += new System.EventHandler(this.SHowSQL_PB_Click);
			//
			//Cancel_PB
			//
			this.Cancel_PB.Location = new System.Drawing.Point(144, 358);
			this.Cancel_PB.Name = "Cancel_PB";
			this.Cancel_PB.Size = new System.Drawing.Size(117, 24);
			this.Cancel_PB.TabIndex = 9;
            this.Cancel_PB.Text = "Don't Select";
			this.Cancel_PB.UseVisualStyleBackColor = true;
			this.Cancel_PB.Click += new System.EventHandler(this.Cancel_PB_Click);
			//
			//Execute_PB
			//
			this.Execute_PB.Location = new System.Drawing.Point(12, 358);
			this.Execute_PB.Name = "Execute_PB";
			this.Execute_PB.Size = new System.Drawing.Size(117, 24);
			this.Execute_PB.TabIndex = 8;
			this.Execute_PB.Text = "OK";
			this.Execute_PB.UseVisualStyleBackColor = true;
			this.Execute_PB.Click += new System.EventHandler(this.Execute_PB_Click);
			//
			//frmDataFilterForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(439, 394);
			this.Controls.Add(this.SHowSQL_PB);
			this.Controls.Add(this.Cancel_PB);
			this.Controls.Add(this.Execute_PB);
			this.Controls.Add(this.GroupBox1);
			this.Name = "frmDataFilterForm";
            this.Text = "frmDataFilterForm";
            this.Load += new System.EventHandler(this.frmDataFilterForm_Load);
			GroupBox1.ResumeLayout(false);
			GroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

        #region " Windows Events "

        /// <summary>
        /// Closes without PraseSQL, so CurrReportSQL and the summary stay as this form last set
        /// them.
        /// </summary>
        private void Cancel_PB_Click(object sender, System.EventArgs e)
		{

			Close();

		}

		private void SHowSQL_PB_Click(object sender, System.EventArgs e)
		{

			// Builds the filtered SQL first so the dialog can show it; the result is not checked,
			// so the dialog opens even after a failed numeric check, with CurrReportSQL unchanged
			// by this call.
			PraseSQL();

			// Reset before showing so a true left from an earlier dialog cannot close this form.
			clsGlobals.CurrFilterClose = false;
			//> If the user has cancelled out of SQL then close below.
			frmShowSQLForm frmShowSQL = new frmShowSQLForm();
			frmShowSQL.ShowDialog();

			if (clsGlobals.CurrFilterClose)
			{
				Close();
			}

		}

		private void frmDataFilterForm_Load(object sender, EventArgs e)
		{
			// Positions must be set before BuildFields, which places every control using them.
			Col1X = 30;
			Col2X = 150;
			BuildFields();

            Label1.Text = "Please enter your selection and use the OK or Cancell buttons to continue." + Environment.NewLine +
                          "Use the Show SQL button to view/modify the generated SQL Select command.";

		}




		/// <summary>
		/// Reads the column list of the report query and builds one input row per selectable
		/// column. cnt counts the kept columns; rows 0 to cnt-1 of Fields hold them in reader
		/// order, and that row index becomes the label Tag that PraseSQL reads back. If the read
		/// fails the form is closed.
		/// </summary>
		private void BuildFields()
		{
			int i = 0;
			int cnt = 0;
			string fldName = "";
			string fldType = "";
			// The width is kept; only the height is recomputed at the end to fit the rows.
			int tWidth = Width;

			OleDbConnection connRpt = new OleDbConnection(clsGlobals.ConnectionString);

            BaseSelection = clsGlobals.CurrReportSQL;
            OrgSelection = clsGlobals.CurrReportSQL;
			// BaseSelection is the report SQL cut before WHERE, and then before ORDER if that is
			// found. The reader below only needs the column names and types, not the filtered
			// rows. OrgSelection keeps the whole report SQL for PraseSQL.
			i = clsGlobals.CurrReportSQL.ToUpper().IndexOf("WHERE");

			if (i >= 0)
			{
				// Substring(0, i - 1) also drops the character just before the keyword, normally a
				// space.
				BaseSelection = clsGlobals.CurrReportSQL.Substring(0, i - 1).Trim();

			}

			i = BaseSelection.ToUpper().IndexOf("ORDER");

			if (i > 0)
			{
				BaseSelection = BaseSelection.Substring(0, i - 1).Trim();

			}

			try
			{

                OleDbCommand cmdRptLoad = new OleDbCommand(BaseSelection);

				cmdRptLoad.Connection = connRpt;

				connRpt.Open();

				OleDbDataReader readerRpt = cmdRptLoad.ExecuteReader();
				// Sized to the reader's column count so that every column could be kept.
				Fields = new string[readerRpt.FieldCount, 3];

				cnt = 0;

				for (i = 0; i <= readerRpt.FieldCount - 1; i++)
				{

					fldName = readerRpt.GetName(i);
					fldType = readerRpt.GetFieldType(i).ToString();

					// The match is a substring search in the upper-cased list text, so a name is
					// kept when it appears anywhere in it; for example ID would match inside
					// CUSTID.
					if (clsGlobals.CurrSelectionFields.ToUpper().IndexOf(fldName.ToUpper()) >= 0)
					{

						Fields[cnt, 0] = fldName;
						Fields[cnt, 1] = fldType;
						Fields[cnt, 2] = i.ToString();

						if (clsGlobals.CurrSelectionCombos.ToUpper().IndexOf(fldName.ToUpper()) >= 0)
						{
							Fields[cnt, 1] = "Combo";
						}
						// Tested after Combo, so a column named in both lists becomes a List.
						if (clsGlobals.CurrSelectionLists.ToUpper().IndexOf(fldName.ToUpper()) >= 0)
						{
							Fields[cnt, 1] = "List";
						}

						cnt = cnt + 1;

					}

				}

				cmdRptLoad.Connection.Close();
				readerRpt.Close();
				connRpt.Close();

			}
			catch (Exception ex)
			{
                MessageBox.Show("DataFilter: Problem retreiving the selection fields. Error: " + ex.Message);
				connRpt.Close();
				this.Close();
			}

			//Add Fields


			try
			{

				for (i = 0; i <= cnt - 1; i++)
				{

					fldName = Fields[i, 0];
					fldType = Fields[i, 1];

					lcRow = lcRow + 1;
					// With the designer box at top 12 and height 53, row 1 gives 1*25+53+12 = 90
					// and row 2 gives 115.
					lcRowY = (lcRow * lcRowHight) + GroupBox1.Size.Height + GroupBox1.Top;

					// The Tag is the Fields row index, not the reader ordinal.
					AddNewLabel(fldName, i.ToString());

					// Types not listed here, such as System.Double, get only a label and no input,
					// and PraseSQL then adds no term for them.
					switch (fldType)
					{

						case "System.Int32":
						case "System.Int24":
							AddNumericTextBox(fldName);
							break;
						case "System.String":
							AddNewTextBox(fldName);
							break;
						case "System.DateTime":
							AddNewDatePicker(fldName);
							break;
						case "System.Boolean":
						case "System.Int16":
							AddNewCheckBox(fldName);
							break;
						case "Combo":
							AddNewCombo(fldName);
							break;

						case "List":
							// Two extra rows are reserved for the 63-pixel list box, so the next
							// field starts three rows below the list's top.
							lcRow = lcRow + 2;
							AddNewList(fldName);
							break;
					}

				}

				//Add the Buttons

				lcRow = lcRow + 1;
				// Buttons go one row below the last field plus 10 pixels; with two plain fields
				// lcRow is 3, giving 75+53+22 = 150, and the form height becomes 150 + 24*3 = 222.
				lcRowY = (lcRow * lcRowHight) + GroupBox1.Size.Height + (GroupBox1.Top + 10);

				this.Execute_PB.Top = lcRowY;
				this.Cancel_PB.Top = lcRowY;
				this.SHowSQL_PB.Top = lcRowY;

				this.Size = new Size(tWidth, Cancel_PB.Top + (Cancel_PB.Size.Height * 3));

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

		}




        /// <summary>
        /// PraseSQL reads only labels with a non-empty Tag, so this is the one label per row it
        /// visits; the To labels and Label1 carry no Tag.
        /// </summary>
        private void AddNewLabel(string fldName, string fldTag)
		{

			System.Windows.Forms.Label aLabel = new System.Windows.Forms.Label();
			this.Controls.Add(aLabel);

			aLabel.Name = fldName + "_Lbl";
			aLabel.Top = lcRowY;
			aLabel.Left = Col1X;
			aLabel.Size = new Size(90, 13);
			aLabel.Tag = fldTag;
			aLabel.Text = fldName;

		}

        /// <summary>
        /// The From box is named _Txt and the To box _Txt1, the names PraseSQL looks up. With Col2X
        /// 150 the From box spans 150 to 230, the To label sits at 240 and the To box at 270.
        /// </summary>
        private void AddNumericTextBox(string fldName)
		{

			//From

			TextBox aTextBoxFrom = new System.Windows.Forms.TextBox();
			this.Controls.Add(aTextBoxFrom);

			aTextBoxFrom.Name = fldName + "_Txt";
			aTextBoxFrom.Top = lcRowY;
			aTextBoxFrom.Left = Col2X;
			aTextBoxFrom.Size = new Size(80, 13);
			aTextBoxFrom.Tag = fldName;
			aTextBoxFrom.Text = "";

			//'To

			System.Windows.Forms.Label ToLbl = new System.Windows.Forms.Label();
			this.Controls.Add(ToLbl);

			ToLbl.Name = fldName + "_Lbl1";
			ToLbl.Top = lcRowY;
			ToLbl.Left = Col2X + aTextBoxFrom.Size.Width + 10;
			ToLbl.Size = new Size(20, 13);
			ToLbl.Text = "To:";


			TextBox aTextBoxTo = new System.Windows.Forms.TextBox();
			this.Controls.Add(aTextBoxTo);

			aTextBoxTo.Name = fldName + "_Txt1";
			aTextBoxTo.Top = lcRowY;
			aTextBoxTo.Left = ToLbl.Left + ToLbl.Size.Width + 10;
			aTextBoxTo.Size = new Size(80, 13);
			aTextBoxTo.Tag = fldName;


		}

        /// <summary>
        /// A free-text box _Txt plus an _ck check box; PraseSQL reads the check box only when the
        /// text is empty.
        /// </summary>
        private void AddNewTextBox(string fldName)
		{

			TextBox aTextBox = new System.Windows.Forms.TextBox();

			this.Controls.Add(aTextBox);

			aTextBox.Name = fldName + "_Txt";
			aTextBox.Top = lcRowY;
			aTextBox.Left = Col2X;
			aTextBox.Size = new Size(200, 13);
            aTextBox.Tag = fldName;
            aTextBox.Text = "";

            CheckBox aCK = new CheckBox();
            this.Controls.Add(aCK);
            aCK.Name = fldName + "_ck";
            aCK.Top = lcRowY;
            aCK.Left = Col2X + aTextBox.Size.Width + 10;
            aCK.Text = "EQ Blank";

		}

        /// <summary>
        /// Two pickers, _Dt and _Dt1, each with a check box that starts unticked; an unticked
        /// picker means that bound is not set.
        /// </summary>
        private void AddNewDatePicker(string fldName)
		{

			// DatPik

			// From

			DateTimePicker aDTPicker = new DateTimePicker();

			this.Controls.Add(aDTPicker);

			aDTPicker.Name = fldName + "_Dt";
			aDTPicker.Top = lcRowY;
			aDTPicker.Left = Col2X;
			aDTPicker.Size = new Size(100, 13);
            aDTPicker.Tag = fldName;
			aDTPicker.Format = DateTimePickerFormat.Short;
			aDTPicker.ShowCheckBox = true;
			aDTPicker.Checked = false;

            //'To

            System.Windows.Forms.Label ToLbl1 = new System.Windows.Forms.Label();
            this.Controls.Add(ToLbl1);

            ToLbl1.Name = fldName + "_Lbl1";
            ToLbl1.Top = lcRowY;
            ToLbl1.Left = Col2X + aDTPicker.Size.Width + 10;
            ToLbl1.Size = new Size(20, 13);
            ToLbl1.Text = "To:";

            DateTimePicker aDTPicker1 = new DateTimePicker();

            this.Controls.Add(aDTPicker1);

            aDTPicker1.Name = fldName + "_Dt1";
            aDTPicker1.Top = lcRowY;
            aDTPicker1.Left = ToLbl1.Left + ToLbl1.Size.Width + 10;
            aDTPicker1.Size = new Size(100, 13);
            aDTPicker1.Tag = fldName;
            aDTPicker1.Format = DateTimePickerFormat.Short;
            aDTPicker1.ShowCheckBox = true;
            aDTPicker1.Checked = false;

		}

        private void AddNewCheckBox(string fldName)
		{
			// This adds a drop-down, named _PD like a combo, offering All, True and False; index 0
			// makes All, meaning no filter, the default.
			System.Windows.Forms.ComboBox aPD = new System.Windows.Forms.ComboBox();
			this.Controls.Add(aPD);

			aPD.Name = fldName + "_PD";
			aPD.Top = lcRowY;
            aPD.Left = Col2X;
            aPD.Tag = fldName;
            aPD.Size = new Size(50, 13);

            aPD.Items.Add("All");
            aPD.Items.Add("True");
            aPD.Items.Add("False");
            aPD.SelectedIndex = 0;

		}

        /// <summary>
        /// A multi-select list filled with the distinct non-empty values of the column in
        /// CurrSelectionTable; each selected value becomes one OR term in PraseSQL.
        /// </summary>
        private void AddNewList(string fldName)
		{
			System.Windows.Forms.ListBox aListFld = new System.Windows.Forms.ListBox();
			this.Controls.Add(aListFld);

			aListFld.Name = fldName + "_Lst";
			aListFld.Top = lcRowY;
			aListFld.Left = Col2X;
			aListFld.Size = new Size(200, 63);
            aListFld.Tag = fldName;
            aListFld.SelectionMode = SelectionMode.MultiExtended;

			//> Now add the Values in the List.

			OleDbConnection connFldList = new OleDbConnection(clsGlobals.ConnectionString);

			try
			{
				// GROUP BY returns each distinct value once; a DBNull value has empty text and is
				// skipped below.
				OleDbCommand cmdFldList = new OleDbCommand("SELECT " + fldName + " FROM " + clsGlobals.CurrSelectionTable + " GROUP BY " + fldName);

				cmdFldList.Connection = connFldList;

				connFldList.Open();

				OleDbDataReader readrFldList = cmdFldList.ExecuteReader();

				while (readrFldList.Read())
				{
                    if (readrFldList.GetValue(0).ToString().Length > 0)
                    {
					    aListFld.Items.Add(readrFldList.GetValue(0).ToString());
                    }
				}

				cmdFldList.Connection.Close();
				readrFldList.Close();
				connFldList.Close();

			}
			catch (Exception ex)
			{
				// On failure the list stays empty and the form stays usable.
				MessageBox.Show("DataFilter: Problem retrieving the values of " + fldName + ". Error: " + ex.Message);
				connFldList.Close();
			}

            // Starts with nothing selected, so the field adds no filter unless values are picked.
            aListFld.SelectedIndex = -1;

		}

        /// <summary>
        /// Filled the same way as AddNewList, but into a single-choice combo whose first item All
        /// means no filter.
        /// </summary>
        private void AddNewCombo(string fldName)
		{
			System.Windows.Forms.ComboBox aCombo = new System.Windows.Forms.ComboBox();
			this.Controls.Add(aCombo);

			aCombo.Name = fldName + "_PD";
			aCombo.Top = lcRowY;
			aCombo.Left = Col2X;
			aCombo.Size = new Size(200, 13);
            aCombo.Tag = fldName;

            aCombo.Items.Add("All");

            //> Now add the Values in the Combo.

            OleDbConnection connFldList = new OleDbConnection(clsGlobals.ConnectionString);

            try
            {
                OleDbCommand cmdFldList = new OleDbCommand("SELECT " + fldName + " FROM " + clsGlobals.CurrSelectionTable + " GROUP BY " + fldName);

                cmdFldList.Connection = connFldList;

                connFldList.Open();

                OleDbDataReader readrFldList = cmdFldList.ExecuteReader();

                while (readrFldList.Read())
                {
                    if (readrFldList.GetValue(0).ToString().Length > 0)
                    {
                        aCombo.Items.Add(readrFldList.GetValue(0).ToString());
                    }
                }

                cmdFldList.Connection.Close();
                readrFldList.Close();
                connFldList.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show("DataFilter: Problem retrieving the values of " + fldName + ". Error: " + ex.Message);
                connFldList.Close();
            }

            // Selects All, which PraseSQL treats as no filter.
            aCombo.SelectedIndex = 0;
		}


		/// <summary>
		/// Rebuilds the report SQL from OrgSelection plus the current entries. Returns false, with
		/// CurrReportSQL unchanged, when a numeric entry is not a number; otherwise returns true
		/// and replaces CurrReportSQL only when at least one field was filled. Each filled field
		/// adds one parenthesised term, and the terms are joined with AND.
		/// </summary>
		private bool PraseSQL()
		{
			int i;


			string Txt1 = "";
			string Txt2 = "";
			string fType = "";
			string ValueS = "";
			int OrderByPos = 0;
			int WherePos = 0;
			// The rebuilt statement is upper case throughout, including the text of the original
			// WHERE; only the new terms keep their case.
			string NewSelection = OrgSelection.ToUpper();
			string zOrderBy = "";
			string OrgWhere = "";
			string Prams = "";
			string SyntaxString = "";

			// A trailing semicolon would otherwise end the statement before the appended WHERE and
			// ORDER BY.
			NewSelection = NewSelection.Replace(";", "");


			// Cleared first so the summary lists only the fields filled in this call.
			clsGlobals.CurrReportFomatedSelection = "";


			//OrderBy

			OrderByPos = NewSelection.IndexOf("ORDER BY");
			// WherePos is taken before ORDER BY is cut off; it stays valid as long as WHERE lies
			// before ORDER BY in the text.
			WherePos = NewSelection.IndexOf("WHERE");

			if (OrderByPos >= 0)
			{

				// For example, SELECT A FROM T WHERE X=1 ORDER BY A gives zOrderBy ORDER BY A,
				// then OrgWhere (X=1) and NewSelection SELECT A FROM T.
				zOrderBy = NewSelection.Substring(OrderByPos);
				NewSelection = NewSelection.Substring(0, OrderByPos - 1).Trim();

			}

			//Where

			if (WherePos > 0)
			{

				OrgWhere = "(" + NewSelection.Substring(WherePos + 5).Trim() + ")";
				NewSelection = NewSelection.Substring(0, WherePos - 1).Trim();

			}

			//Now go through the controls with tags

			string ChosenValue = "";
			bool Included;
			System.Windows.Forms.Label aLabel;
			string aLabelText;
			System.Windows.Forms.DateTimePicker aDTPick;
			System.Windows.Forms.DateTimePicker aDTPick1;
			System.Windows.Forms.ListBox aListFldList;
			int j;
            string SubSelect;

			// Controls are visited in the order they were added, which is the order of the rows.
			foreach (Control ctl in this.Controls)
			{

				if (((ctl is System.Windows.Forms.Label) && ctl.Tag != null && ctl.Tag.ToString().Length > 0))
				{
					aLabel = (System.Windows.Forms.Label)ctl;

					Included = false;

					// The Tag is the Fields row index written by AddNewLabel.
					i = Convert.ToInt16(aLabel.Tag.ToString());

					aLabelText = aLabel.Text;
					fType = Fields[i, 1];

					switch (fType)
					{

						case "System.Int32":
						case "System.Int24":

							// Looked up by the name the Add method built from the same field name.
							Txt1 = ((TextBox)(this.Controls[aLabelText + "_Txt"])).Text.Trim();
							Txt2 = ((TextBox)(this.Controls[aLabelText + "_Txt1"])).Text.Trim();

							if ((Txt1 + Txt2).Length > 0)
							{

								// A To value alone becomes a single = test: only To 7 gives Field
								// = 7.
								if (Txt2.Length > 0 && Txt1.Length == 0)
								{
									Txt1 = Txt2;
									Txt2 = "";
								}

								// Any bad number returns false before CurrReportSQL is changed.
								// The summary may already hold earlier fields by then.
								if (Txt1.Length > 0 && !clsUtils.IsNumeric(Txt1))
								{
									MessageBox.Show("Please enter a valid Numeric value for: " + aLabelText);
									return false;
								}

								if (Txt2.Length > 0 && !clsUtils.IsNumeric(Txt2))
								{
									MessageBox.Show("Please enter a valid Numeric value for: " + aLabelText);
									return false;
								}

								// Reversed bounds are swapped, so From 10 and To 5 give BETWEEN 5
								// AND 10.
								if (Txt2.Length > 0 && Convert.ToDecimal(Txt2) < Convert.ToDecimal(Txt1))
								{
									ValueS = Txt1;
									Txt1 = Txt2;
									Txt2 = ValueS;
								}

								// Each term opens a parenthesis here, which is closed after the
								// switch when Included is true.
								if (Prams.Length == 0)
								{
									Prams = "(" + aLabelText;
									clsGlobals.CurrReportFomatedSelection = aLabelText;
								}
								else
								{
									Prams = Prams + " AND (" + aLabelText;
									clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + Environment.NewLine + aLabelText;
								}

								if (Txt2.Trim().Length > 0)
								{
									Prams = Prams + " BETWEEN " + Txt1 + " AND " + Txt2;
									clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + " BETWEEN " + Txt1 + " AND " + Txt2;
								}
								else
								{
									Prams = Prams + " = " + Txt1;
									clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + " = " + Txt1;
								}

								Included = true;

							}

							break;
						case "System.String":

							Txt1 = ((TextBox)(this.Controls[aLabelText + "_Txt"])).Text.Trim();

							if (Txt1.Length > 0)
							{

								if (Prams.Length == 0)
								{
									Prams = "(" + aLabelText;
									clsGlobals.CurrReportFomatedSelection = aLabelText;
								}
								else
								{
									Prams = Prams + " AND (" + aLabelText;
									clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + Environment.NewLine + aLabelText;
								}

								// Quotes are doubled in the SQL but shown single in the summary;
								// the text may appear anywhere in the column value.
								Prams = Prams + " LIKE '%" + Txt1.Replace("'", "''") + "%'";
								clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + " LIKE '%" + Txt1 + "%'";


								Included = true;


							}
							else if (((CheckBox)(this.Controls[aLabelText + "_ck"])).Checked)
							{

								if (Prams.Length == 0)
								{
									Prams = "(" + aLabelText;
									clsGlobals.CurrReportFomatedSelection = aLabelText;
								}
								else
								{
									Prams = Prams + " AND (" + aLabelText;
									clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + Environment.NewLine + aLabelText;
								}

								// EQ Blank counts only when the text box is empty, and it matches
								// an empty string, not NULL.
								Prams = Prams + " = ''";
								clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + " = ''";


								Included = true;
							}


							break;
						case "System.DateTime":

							aDTPick = (DateTimePicker)(this.Controls[aLabelText + "_Dt"]);
							aDTPick1 = (DateTimePicker)(this.Controls[aLabelText + "_Dt1"]);

							// With neither bound ticked the date adds no term.
							if (!aDTPick1.Checked && !aDTPick.Checked)
							{
								break;
							}


							// Only the local references swap; the pickers on the form keep their
							// values.
							if (aDTPick1.Checked && aDTPick.Checked && aDTPick1.Value < aDTPick.Value)
							{

								DateTimePicker xDatTmp = aDTPick;
								aDTPick = aDTPick1;
								aDTPick1 = xDatTmp;

							}

							// A To date alone is moved to From, as a To number alone is.
							if (aDTPick1.Checked && !aDTPick.Checked)
							{

								DateTimePicker xDatTmp = aDTPick;
								aDTPick = aDTPick1;
								aDTPick1 = xDatTmp;
								// After the swap aDTPick points at the To picker, so these
								// assignments leave both ticks as they were; the test below then
								// sees the untouched From picker as unticked and writes a single
								// >= bound.
								aDTPick.Checked = true;
								aDTPick1.Checked = false;

							}

							// Unlike the other types, the field name is written after the opening
							// parenthesis, inside each comparison below.
							if (Prams.Length > 0)
							{
								Prams = Prams + " AND (";
								clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + Environment.NewLine + aLabelText;
							}
							else
							{
								Prams = "(";
								clsGlobals.CurrReportFomatedSelection = aLabelText;
							}


							if (aDTPick1.Checked)
							{
                                // The date goes to DateValue in the SQL as a quoted yyyy-MM-dd text.
                                Prams += aLabelText + " >= DateValue('" + aDTPick.Value.ToString("yyyy-MM-dd") + "') AND " +
                                    aLabelText + " <= DateValue('" + aDTPick1.Value.ToString("yyyy-MM-dd") + "')";
                                // The summary uses the short date format with slashes removed,
                                // while the single-bound case below shows the full DateTime value.
                                clsGlobals.CurrReportFomatedSelection += " >= " + aDTPick.Value.ToString("d").Replace("/", "") + " AND " +
                                    aLabelText + " <= " + aDTPick1.Value.ToString("d").Replace("/", "");
							}
							else
							{
                                Prams = Prams + aLabelText + " >= DateValue('" + aDTPick.Value.ToString("yyyy-MM-dd") + "')";
								clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + " >= " + aDTPick.Value;
							}


							Included = true;

							break;
						case "System.Boolean":
						case "System.Int16":

							// Text, not SelectedIndex, is read, so a typed value is used as typed
							// and an empty box adds nothing.
							ChosenValue = this.Controls[aLabelText + "_PD"].Text.Trim();
							//> Check if All

							if ((ChosenValue.Length > 0) && ChosenValue.Equals("All"))
							{
								break;

							}


							if (ChosenValue.Length > 0)
							{

								if (Prams.Length == 0)
								{
									Prams = "(" + aLabelText;
									clsGlobals.CurrReportFomatedSelection = aLabelText;
								}
								else
								{
									Prams = Prams + " AND (" + aLabelText;
									clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + Environment.NewLine + aLabelText;
								}

								// The value is not quoted, so True or False goes in as written.
								Prams = Prams + " = " + ChosenValue;
								clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + " = " + ChosenValue;

								Included = true;

							}


							break;
						case "Combo":

							ChosenValue = this.Controls[aLabelText + "_PD"].Text.Trim();

							if ((ChosenValue.Length > 0) && ChosenValue.Equals("All"))
							{

								break;

							}

							if (ChosenValue.Length > 0)
							{

								if (Prams.Length == 0)
								{
									Prams = "(" + aLabelText;
									clsGlobals.CurrReportFomatedSelection = aLabelText;
								}
								else
								{
									Prams = Prams + " AND (" + aLabelText;
									clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + Environment.NewLine + aLabelText;
								}

								Prams = Prams + " = '" + ChosenValue.Replace("'", "''") + "'";
								clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + " = '" + ChosenValue + "'";

								Included = true;

							}


							break;
						case "List":

							// Selected values are joined with OR inside one term: a and b give ((F
							// = 'a') OR (F = 'b')).
							aListFldList = (ListBox)(this.Controls[aLabelText + "_Lst"]);
							SubSelect = "";

							if (aListFldList.SelectedItems.Count > 0)
							{
								if (Prams.Length == 0)
								{
									Prams = "(";
								}
								else
								{
									Prams = Prams + " AND (";
									// No name is written here; each selected value adds its own
									// name and value below.
									clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + Environment.NewLine;
								}

								for (j = 0; j < aListFldList.SelectedItems.Count; j++)
								{
									ChosenValue = aListFldList.SelectedItems[j].ToString();

									if (ChosenValue.Length > 0 && !ChosenValue.Equals("All"))
									{
										if (SubSelect.Length == 0)
										{
											SubSelect = "(" + aLabelText;
											clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + aLabelText;
										}
										else
										{
											SubSelect = SubSelect + " OR (" + aLabelText;
											clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + Environment.NewLine + aLabelText;
										}

										SubSelect = SubSelect + " = '" + ChosenValue.Replace("'", "''") + "')";
										clsGlobals.CurrReportFomatedSelection = clsGlobals.CurrReportFomatedSelection + " = '" + ChosenValue + "')";

										Included = true;

									}

								}

								Prams = Prams + SubSelect;

							}

							break;
					}

					// Closes the parenthesis opened for this field's term.
					if (Included)
					{
						Prams = Prams + ")";
						SyntaxString = SyntaxString + Prams;
					}


				}

			}

			// With no filled field, CurrReportSQL keeps its value and only the cleared summary
			// changes.
			if (Prams.Trim().Length > 0)
			{

				//> Put the Prams back to selection

				if (OrgWhere.Length > 0)
				{
					// The original condition and the new terms are ANDed, for example WHERE ((X=1)
					// AND (AGE = 5)), before the ORDER BY is put back.
					NewSelection = NewSelection + " WHERE (" + OrgWhere + " AND " + Prams + ")";
				}
				else
				{
					NewSelection = NewSelection + " WHERE ( " + Prams + " )";
				}

				if (zOrderBy.Length > 0)
				{
					NewSelection = NewSelection + " " + zOrderBy;
				}

				clsGlobals.CurrReportSQL = NewSelection;

			}

			return true;

		}

		#endregion

        private void Execute_PB_Click(object sender, EventArgs e)
        {
            // The form stays open when a numeric check failed, so the entry can be corrected.
            if (PraseSQL())
            {
                this.Close();
            }
        }

	}

}
