/*
 * Moves contacts between the in-memory list clsGlobals.liConnections and the Contacts table. It
 * loads contacts that have no email into a fresh list, and saves the list back either by wiping
 * the forum's rows and inserting each contact, or by updating each one and inserting it when the
 * update reports failure. Outcomes go to clsGlobals.liLog. ErrorMsg keeps the last failure and is
 * not cleared when a later call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace licm
{
    class clsDATAUtils
    {
        /// <summary>
        /// One clsSQL instance serves every call, so its ErrorMsg is read right after the statement
        /// that failed.
        /// </summary>
        private clsSQL sqlLib = new clsSQL();

        private string _errormsg;
        public string ErrorMsg { get { return _errormsg; } }

        /// <summary>
        /// Tests the database by running a real DELETE, so any rows whose Forum is 'TestData' are
        /// removed. Success and failure are both logged.
        /// </summary>
        public bool TestDB()
        {

            string sqlString = "DELETE FROM Contacts WHERE Forum = 'TestData';";

            if (sqlLib.ExecuteSQL(sqlString, Properties.Settings.Default.DBLocation))
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "DB Successfuly tested", "Test DB"));
                return true;
            }
            else
            {
                _errormsg = sqlLib.ErrorMsg;
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "DB Failed testing. Reason: " + sqlLib.ErrorMsg, "Test DB"));
                return false;
            }
        }

        /// <summary>
        /// Replaces clsGlobals.liConnections with a new list before querying, so the old list is
        /// gone even if the load fails part way and leaves the new list partly filled. Rows whose
        /// first column or LinkedInCode is empty are skipped. Returns false with ErrorMsg set on
        /// any error, including a failed cast when ContactLevel, NumOfSharedContacts or
        /// NumOfContacts is NULL.
        /// </summary>
        public bool LoadConnectionsWithNoEmails()
        {
            clsGlobals.liConnections = new List<clsLIConnection>();
            clsGlobals.liConnections.Clear();

            // Email = '' does not match rows whose Email is NULL, because a comparison with NULL
            // is never true in SQL, so those contacts are not loaded.
            string sqlString = "SELECT * FROM Contacts Formats WHERE Email = '' AND Forum = 'LinkedIn' ";

            OleDbConnection myCon = new OleDbConnection(clsGlobals.ConnectionString);
            try
            {
                OleDbCommand myCommand = new OleDbCommand(sqlString);
                myCommand.Connection = myCon;
                myCon.Open();

                OleDbDataReader myReader;
                myReader = myCommand.ExecuteReader();

                while (myReader.Read())
                {
                    if (myReader.GetValue(0).ToString().Length > 0)
                    {
                        clsLIConnection liConnection = new clsLIConnection();

                        liConnection.Id = clsUtils.ONull2String(myReader["LinkedInCode"]);
                        if (liConnection.Id.Length > 0)
                        {

                            liConnection.Level = (short)myReader["ContactLevel"];
                            liConnection.Key = clsUtils.ONull2String(myReader["LinkedInID"]);
                            liConnection.PrivateName = clsUtils.ONull2String(myReader["Name"]);
                            liConnection.FamilyName = "";
                            liConnection.Industry = clsUtils.ONull2String(myReader["Industry"]);
                            liConnection.Country = clsUtils.ONull2String(myReader["Country"]);
                            liConnection.DateOfBirth_Year = myReader["BirthdayYear"].ToString();
                            liConnection.DateOfBirth_Month = myReader["BirthdayMonth"].ToString();
                            liConnection.DateOfBirth_Day = myReader["BirthdayDay"].ToString();
                            liConnection.MainAddress = clsUtils.ONull2String(myReader["Address"]);
                            liConnection.PictureURL = clsUtils.ONull2String(myReader["PictureURL"]);
                            liConnection.SharedConnections = (int)myReader["NumOfSharedContacts"];
                            liConnection.Area = clsUtils.ONull2String(myReader["Area"]);
                            liConnection.City = clsUtils.ONull2String(myReader["City"]);
                            liConnection.Company = clsUtils.ONull2String(myReader["Company"]);
                            liConnection.Roll = clsUtils.ONull2String(myReader["Role"]);
                            liConnection.PhoneHome = clsUtils.ONull2String(myReader["PhoneHome"]);
                            liConnection.PhoneWork = clsUtils.ONull2String(myReader["PhoneWork"]);
                            liConnection.PhoneCellular = clsUtils.ONull2String(myReader["PhoneMobile"]);
                            liConnection.IMSkype = clsUtils.ONull2String(myReader["Skype"]);
                            liConnection.IMMsn = clsUtils.ONull2String(myReader["MSN"]);
                            // NewSince is checked for NULL before the cast; when it is NULL the
                            // connection keeps its default NewSince.
                            if (myReader["NewSince"] != DBNull.Value)
                            {
                                liConnection.NewSince = (DateTime)myReader["NewSince"];
                            }
                            liConnection.NumOfContacts = (int)myReader["NumOfContacts"];
                            liConnection.MemberOfGroups = clsUtils.ONull2String(myReader["MemberOfGroups"]);

                            clsGlobals.liConnections.Add(liConnection);

                        }
                    }
                }
                myCommand.Connection.Close();
                myReader.Close();

                myCon.Close();

            }
            catch (Exception e)
            {
                // Closing the connection also ends its open reader.
                myCon.Close();
                _errormsg = e.Message;
                return false;
            }
            return true;

        }

        /// <summary>
        /// Writes every connection in clsGlobals.liConnections to the database, advancing the
        /// progress bar and putting the outcome at the top of lstProgress. With
        /// chkDeleteBeforeAdding, all rows of the forum are deleted first and each connection is
        /// inserted; if that delete fails, nothing is written and false is returned. Without it,
        /// each connection is updated and is inserted only when UpdateAllFields returns false.
        /// </summary>
        public bool Save2DB(bool chkDeleteBeforeAdding, ProgressBar progressBar1, ListBox lstProgress)
        {
            string dbLocation = Properties.Settings.Default.DBLocation;

            Cursor.Current = Cursors.WaitCursor;
            int numOfErrors = 0;
            int i= 0;
            string sql = "DELETE FROM Contacts WHERE Forum = 'LinkedIn';";

            if ( chkDeleteBeforeAdding )
            {
                if (sqlLib.ExecuteSQL(sql, dbLocation))
                {
                    clsGlobals.liLog.Add(new clsLogItem(System.DateTime.Now, "Old Contacts deleted", "LISaveCon2DB"));
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    clsGlobals.liLog.Add(new clsLogItem(System.DateTime.Now, "Could not delete Old Contacts. Aborting: " + sqlLib.ErrorMsg, "LISaveCon2DB"));
                    _errormsg = "Could not delete Old Contacts. Aborting: " + sqlLib.ErrorMsg;
                    lstProgress.Items.Insert(0, _errormsg);
                    return false;
                }
            }

            progressBar1.Minimum = 0;
            progressBar1.Maximum = clsGlobals.liConnections.Count;

            for (i = 0; i < clsGlobals.liConnections.Count; i++)
            {
                // Value is set before each item and runs from 0 to Count - 1; with an empty list
                // the loop does not run and Maximum stays 0.
                progressBar1.Value = i;

                if (chkDeleteBeforeAdding)
                {
                    if (!clsGlobals.liConnections[i].AddToDB())
                    {
                        numOfErrors++;
                    }
                }
                else
                {
                    if (clsGlobals.liConnections[i].UpdateAllFields())
                    { }
                    else
                    {
                        if (!clsGlobals.liConnections[i].AddToDB())
                        {
                            numOfErrors++;
                        }
                    }
                }
            }

            Cursor.Current = Cursors.Default;
            // numOfErrors counts only failed inserts. A failed update followed by a successful
            // insert is not an error, so true means every connection was stored one way or the
            // other.
            if (numOfErrors == 0)
            {
                clsGlobals.liLog.Add(new clsLogItem(System.DateTime.Now, "Database successfuly updated", "LISaveCon2DB"));
                lstProgress.Items.Insert(0, "Database successfuly updated.");
                return true;
            }
            else
            {
                clsGlobals.liLog.Add(new clsLogItem(System.DateTime.Now, "There was at least one error saving the data", "LISaveCon2DB"));
                lstProgress.Items.Insert(0,"There were: "+ numOfErrors + " errors saving the data. Check the log.");
                return false;

            }
        }



    }
}
