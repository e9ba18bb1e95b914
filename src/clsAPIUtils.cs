/*
 * Connects a desktop contact tool to the LinkedIn REST API and to a LinkedIn connections CSV
 * export. It imports connections page by page into clsLIConnection objects, fills their e-mail
 * addresses from the CSV, records network updates and shared relations, and sends LinkedIn
 * messages or SMTP e-mails in batches or one per recipient. LoginToLinkedIn stores the OAuth
 * tokens on clsLIToken, whose oauth object carries every API request made here, so it has to
 * succeed before the other API calls. The import steps show progress on WinForms controls passed
 * in by the caller and write to the shared clsGlobals.liLog. Failing methods return false and
 * leave the reason in _errormsg, which callers read through ErrorMsg; the imported lists and the
 * CSV table are handed on through instance properties and clsGlobals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Data;
using System.Windows.Forms;

namespace licm
{
    public class clsAPIUtils
    {
        /// <summary>
        /// Text of the last failure, read through ErrorMsg. Only GetConnections and
        /// GetConnectionsUpdates clear it at their start, so after any other method it may still
        /// hold a message from an earlier call.
        /// </summary>
        private string _errormsg;
        /// <summary>
        /// Upper bound on how many deserialized persons GetConnections maps; at one million it only
        /// cuts in on a response holding more persons than that.
        /// </summary>
        private int maxConnections = 1000000;

        /// <summary>
        /// Set by LoginToLinkedIn from the signed-in member's profile response; it stays null until
        /// a login gets that far.
        /// </summary>
        private string _myfirstname;

        /// <summary>
        /// GetConnections replaces this list as a whole when it succeeds; a run that fails or finds
        /// no persons leaves the previous list in place.
        /// </summary>
        private List<clsLIConnection> _liconnections = new List<clsLIConnection>();

        /// <summary>
        /// Field selector placed inside "connections:(...)" and "id=...:(...)" URLs. The mapping
        /// code in GetConnections and GetConnectionsUpdates reads objects for several of these
        /// fields, such as location, positions, phone-numbers, im-accounts and date-of-birth, so
        /// this list and that mapping have to change together.
        /// </summary>
        private string strImpFields = "id,first-name,last-name,date-of-birth,main-address,picture-url,industry,site-standard-profile-request,headline,num-connections,phone-numbers,im-accounts,location,positions,distance";


        /// <summary>
        /// Does nothing; every field starts from its initializer above.
        /// </summary>
        public clsAPIUtils()
        {
        }


        public string ErrorMsg
        {
            get { return _errormsg; }
        }

        public string MyFirstName
        {
            get { return _myfirstname; }
        }

        public List<clsLIConnection> ConnectionsList
        {
            get { return _liconnections; }
        }

        /// <summary>
        /// Pages through a member's connections, glues the XML pages into one document,
        /// deserializes it once and maps each person to a clsLIConnection. An empty liID reads the
        /// signed-in member, otherwise the member with that ID. intStart and intRange are the
        /// paging start and page size, maxLoops caps the extra pages, and chkImportNew adds a
        /// modified-since filter from dtAddedAfter. Returns true only when at least one person came
        /// back; the mapped list is then in ConnectionsList.
        /// </summary>
        public bool GetConnections(string liID, int intStart, int intRange, int maxLoops, bool chkImportNew, DateTime dtAddedAfter, ListBox lstProgress, string step, ProgressBar pbar)
        {
            // Cleared so a stale message from an earlier call is not read as this call's failure.
            _errormsg = "";

            //converting the dates into milliseconds
            DateTime dtOrigin = new DateTime(1970, 1, 1);
            // Rebuilds the date from year, month and day only, so the filter starts at midnight of
            // that day whatever time dtAddedAfter carried.
            DateTime dtTemp = new DateTime(dtAddedAfter.Year, dtAddedAfter.Month, dtAddedAfter.Day);
            TimeSpan tsEpoch = dtTemp - dtOrigin;
            // Milliseconds since 1970-01-01, the unit the modified-since parameter takes. A date
            // one day past the origin gives 864,000,000,000 ticks, and 864,000,000,000 / 10,000 =
            // 86,400,000 ms.
            long lngAddedTime = tsEpoch.Ticks / TimeSpan.TicksPerMillisecond;
            // "~" in the path addresses the signed-in member; the paging or filter parameters are
            // appended after the trailing "?".
            string firstUrl = Properties.Settings.Default.LIAPIServer + "/v1/people/~/connections:(" + strImpFields + ")?";

                        
            //If ID is not empty, do a call to a connections sub call
            if (liID.Length > 0)
            {
                // Same field selector, but aimed at the connections of the member with the given
                // ID.
                firstUrl = Properties.Settings.Default.LIAPIServer + "/v1/people/id=" + liID + "/connections:(" + strImpFields + ")?";
            }

            // Any exception from a request, the deserializer or the mapping below ends the whole
            // import with false and an error message; no partial list is kept.
            try 
	        {	        
		        // Inserting at index 0 keeps the newest message at the top; Refresh repaints at
		        // once because this loop runs on the UI thread.
		        lstProgress.Items.Insert(0, "About to start.");
                lstProgress.Refresh();
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Starting to import step 1 connections", step));
                string req = "";
                string reqStack = "";

                //Test for timestamp;
                if (chkImportNew == false)
                {
                    // The first page is fetched before the loop so every pass of the loop can
                    // treat req as a page already received and stack it before fetching the next.
                    req = clsLIToken.oauth.APIWebRequest("GET", firstUrl +"start=" + intStart  + "&count=" + intRange, null);
                }
                else
                {
                    // modified=new with modified-since limits the page to connections new since
                    // lngAddedTime, in milliseconds.
                    req = clsLIToken.oauth.APIWebRequest("GET", firstUrl + "modified=new&modified-since=" + lngAddedTime + "&start=" + intStart + "&count=" + intRange, null);
                }
                
                lstProgress.Items.Insert(0, "Imported first batch. From: "  + intStart + "  range: " + intRange);
                lstProgress.Refresh();
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Imported first batch. From: " + intStart + "  range: " + intRange, step));

                // The bar spans 1 to maxLoops + 1 because i, set into Value, goes from 2 up to
                // maxLoops + 1.
                pbar.Minimum = 1;
                pbar.Maximum = maxLoops + 1;

                //Loop on batches till we reach the end of the connections.
                int i = 1;
                // Each pass stacks the page held in req, then fetches the next, so at most
                // maxLoops pages reach reqStack and maxLoops 0 stacks nothing. Example: intStart
                // 0, intRange 500, maxLoops 3 stacks the pages from 0, 500 and 1000 and fetches
                // starts 500, 1000 and 1500 inside the loop.
                while (i <= maxLoops)
                {
                    i++;
                    pbar.Value = i;
                    //get out the closing connection
                    req = req.Replace("</connections>", "");

                    // Every stacked page has lost its closing tag, and pages after the first also
                    // lose their opening part at the removal below, so the stack reads as one
                    // connections element opened by the first page.
                    reqStack += req + "\n";

                    // Moves the window one page on; with intStart 0 and intRange 500 the next
                    // request asks for start=500&count=500.
                    intStart = intStart + intRange;



                    //Test for timestamp;
                    if (chkImportNew == false)
                    {
                        req = clsLIToken.oauth.APIWebRequest("GET", firstUrl + "start=" + intStart + "&count=" + intRange, null);
                    }
                    else
                    {
                        req = clsLIToken.oauth.APIWebRequest("GET", firstUrl + "modified=new&modified-since=" + lngAddedTime + "&start=" + intStart + "&count=" + intRange, null);
                    }

                    // i here is the pass number plus one, so the first pass reports batch 2,
                    // matching the first page reported as the first batch.
                    lstProgress.Items.Insert(0, "Imported " + i + " batch. From: " + intStart + "  range: " + intRange);
                    lstProgress.Refresh();
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Imported " + i + " batch. From: " + intStart + "  range: " + intRange, step));

                    //if further people where found, get rid of the connections opening command
                    if (req.IndexOf("<person>") >= 0)
                    {
                        // Cuts everything before the first <person>, the XML declaration and this
                        // page's own opening connections element, so only the first page's header
                        // survives in the stack.
                        req = req.Remove(0, req.IndexOf("<person>"));
                    }
                    else
                    {
                        clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Left loop when <person> was not found.", step)); 
                        // A page without any <person> ends paging; that page itself is never added
                        // to reqStack.
                        break;
                    }

                    // Lets the form handle its queued window messages, such as paint and input,
                    // between two blocking requests.
                    Application.DoEvents();
                }

                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Connections Imported", step)); 
                lstProgress.Items.Insert(0, "Connections Imported.");
                lstProgress.Refresh();

                //Verify that the and Tag was not added
                if (reqStack.IndexOf("</connections>") < 0)
                {
                    // The loop strips every closing tag, so this normally appends the single
                    // closing tag the joined document needs at its very end.
                    reqStack = reqStack + "</connections>";
                }

                //the find the extra '\n' caracters, that annoy the Deserialize union to fail
                reqStack = reqStack.Replace("\n\n", "");

                //Verify that <persons> was found. If not, there were no connections, no need to go futher
                int posFind = reqStack.IndexOf("<person>");
                // A stack with no person element, for example when maxLoops is 0 or the first page
                // was empty, is reported as no connections without calling the deserializer.
                if (posFind >= 0)
                {
                    // One Deserialize call over the whole joined document, rather than one per
                    // page.
                    LICMBase.Data.connections liconnections = LICMBase.Data.connections.Deserialize(reqStack);
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "There are: " + liconnections.person.Count + " connections.", step)); 
                    lstProgress.Items.Insert(0, "There are: " + liconnections.person.Count + " connections.");
                    lstProgress.Refresh();
                    // The same progress bar is reset to count mapped persons from 0 up to the
                    // total.
                    pbar.Minimum = 0;
                    pbar.Maximum = liconnections.person.Count;
                    pbar.Value = 0;
                    int cnt = 0;
                    List<clsLIConnection> liconnectionsList = new List<clsLIConnection>();

                    // Stops at whichever comes first: the number of deserialized persons or
                    // maxConnections.
                    for (int j = 0; j < liconnections.person.Count && j < maxConnections; j++)
                    {
                        pbar.Value = j;

                        clsLIConnection lic = new clsLIConnection();

                        lic.Id = liconnections.person[j].id;
                        // Level 1 marks a direct connection of the queried member;
                        // GetConnectionsUpdates takes the level from the profile distance or uses
                        // 2.
                        lic.Level = 1;
                        // The key is what clsUtils.ParseWord returns for the profile request URL
                        // with the markers "id=" and "&"; persons whose key comes back empty are
                        // dropped further down.
                        lic.Key = clsUtils.ParseWord(liconnections.person[j].sitestandardprofilerequest.url, "id=", "&");
                        lic.PrivateName = liconnections.person[j].firstname;
                        lic.FamilyName = liconnections.person[j].lastname;
                        lic.Industry = liconnections.person[j].industry;
                        lic.Country = liconnections.person[j].location.country.code;
                        lic.Location = liconnections.person[j].location.name;
                        lic.DateOfBirth_Year = liconnections.person[j].dateofbirth.year;
                        lic.DateOfBirth_Month = liconnections.person[j].dateofbirth.month;
                        lic.DateOfBirth_Day = liconnections.person[j].dateofbirth.day;
                        lic.MainAddress = liconnections.person[j].mainaddress;
                        lic.PictureURL = liconnections.person[j].pictureurl;
                        // Shared-connection counts are not part of this request, so every imported
                        // connection starts at 0.
                        lic.SharedConnections = 0;

                        // With the new-only filter the connection is stamped with the filter date;
                        // otherwise a fixed early date is used for all of them.
                        if (chkImportNew == true)
                        {
                            lic.NewSince = dtAddedAfter;
                        }
                        else
                        {
                            lic.NewSince = new DateTime(1900, 1, 1);
                        }

                        //Create connections family and phones
                        if (clsUtils.IsNumeric(liconnections.person[j].phonenumbers.total))
                        {
                            // The total text, when numeric, gives how many entries to read from
                            // the phonenumber list. For each of home, work and mobile the last
                            // matching entry wins, and other types are ignored.
                            int k = Convert.ToInt32(liconnections.person[j].phonenumbers.total);
                            for (int n = 0; n < k; n++)
                            {
                                switch (liconnections.person[j].phonenumbers.phonenumber[n].phonetype)
                                {
                                    case "home":
                                        lic.PhoneHome = liconnections.person[j].phonenumbers.phonenumber[n].phonenumber;
                                        break;
                                    case "work":
                                        lic.PhoneWork = liconnections.person[j].phonenumbers.phonenumber[n].phonenumber;
                                        break;
                                    case "mobile":
                                        lic.PhoneCellular = liconnections.person[j].phonenumbers.phonenumber[n].phonenumber;
                                        break;
                                }
                            }
                        }

                        // Same pattern as the phones: the numeric total drives the loop, only
                        // skype and msn accounts are kept, and a later account of the same type
                        // overwrites an earlier one.
                        if (clsUtils.IsNumeric(liconnections.person[j].imaccounts.total))
                        {
                            int k = Convert.ToInt32(liconnections.person[j].imaccounts.total);
                            for (int n = 0; n < k; n++)
                            {
                                switch (liconnections.person[j].imaccounts.imaccount[n].imaccounttype)
                                {
                                    case "skype":
                                        lic.IMSkype = liconnections.person[j].imaccounts.imaccount[n].imaccountname;
                                        break;
                                    case "msn":
                                        lic.IMMsn = liconnections.person[j].imaccounts.imaccount[n].imaccountname;
                                        break;
                                }
                            }
                        }

                        // Country, Area and City are derived from the free-text location name,
                        // with the country code used only to decide the US case; all three start
                        // empty and stay empty when the location is empty.
                        string Country = "";
                        string Area = "";
                        string City = "";
                        // The US case is chosen when the country code contains the lowercase text
                        // "us" anywhere; the test is case-sensitive.
                        bool USA = false;
                        //find out if it is USA
                        if (lic.Country.Contains("us"))
                        {
                            USA = true;
                        }

                        int posDivider = 0;
                        // An empty location skips all parsing, so Country, Area and City all stay
                        // empty and lic.Country loses its country code at the assignment below.
                        if (lic.Location.Length > 0)
                        {
                            string Location = lic.Location;

                            posDivider = (Location.IndexOf(","));
                            //If there is more than one item in the locatio
                            if (posDivider > 0 && !USA)
	                        {
                                // Non-US text with a comma: "Paris, France" gives Area "Paris" and
                                // Country "France", and City later becomes "Paris" from Area.
                                Area = Location.Substring(0, posDivider).Trim();
                                Country = Location.Substring(posDivider + 1).Trim();
                                if (Country.IndexOf("Area") > 0)
                                {
                                    // When the part after the comma contains "Area" past its
                                    // start, "Lyon, Greater Lyon Area" gives City "Lyon" (this
                                    // substring is not trimmed), Area "Greater Lyon Area" and
                                    // Country "Greater Lyon".
                                    City = Location.Substring(0, posDivider);
                                    Area = Country;
                                    Country = Country.Replace("Area", "").Trim();
                                }
		 
	                        }
                            else if(!USA)
	                        {
                                // Non-US text without a comma, such as "Israel", becomes the whole
                                // Country with Area and City left empty.
                                Country  = Location.Trim();
	                        }
                            else
                            {
                                // US locations always get Country "USA". "Austin, Texas" gives
                                // City "Austin" and Area "Texas"; text without a comma goes wholly
                                // into Area.
                                Country = "USA";
                                posDivider = (Location.IndexOf(","));
                                //If there is more than one item in the locatio
                                if (posDivider > 0)
                                {
                                    City = Location.Substring(0, posDivider).Trim();
                                    Area = Location.Substring(posDivider + 1).Trim();
                                }
                                else
                                {
                                    Area = Location.Trim();
                                }
                            }

                            if (Area.Length > 0 && City.Length == 0)
                            {
                                // Fills an empty City from Area by dropping "Area" and "Greater":
                                // "Greater Boston Area" becomes "Boston", and "San Francisco Bay
                                // Area" becomes "San Francisco Bay".
                                City = Area.Replace("Area", "").Replace("Greater","").Trim();
                            }
                        }
                        // Overwrites the country code read from the profile with the derived
                        // country name, or with "" when the location was empty.
                        lic.Country = Country;
                        lic.Area = Area;
                        lic.City = City;

                        lic.Company = "";
                        lic.Roll = "";
                        // Only the first listed position is considered, and only when its
                        // iscurrent text contains "true"; otherwise Company and Roll stay empty.
                        if (liconnections.person[j].positions.position.Count > 0 && liconnections.person[j].positions.position[0].iscurrent.Contains("true"))
                        {
                            lic.Company = liconnections.person[j].positions.position[0].company.name;
                            lic.Roll = liconnections.person[j].positions.position[0].title;
                        }

                        //numconnections can be "500+" and it will fail the 
                        //convertion to Int16
                        if (clsUtils.IsNumeric(liconnections.person[j].numconnections))
                        {
                            lic.NumOfContacts = Convert.ToInt32(liconnections.person[j].numconnections);
                        }
                        else
                        {
                            // -1 marks a count that is not a plain number, so it stays apart from
                            // a real count of 0.
                            lic.NumOfContacts = -1;
                        }

                        // Only connections with a non-empty key are kept; cnt counts those dropped
                        // so the progress message can report them.
                        if (lic.Key.Length > 0)
                        {
                            liconnectionsList.Add(lic);
                        }
                        else
                        {
                            cnt ++;
                        }
                    //End for over persons       
                    }
                    // The new list replaces ConnectionsList only here, after all persons were
                    // mapped without an exception.
                    _liconnections = liconnectionsList;

                    lstProgress.Items.Insert(0, "Finished step 1. Imported: " + liconnectionsList.Count + " connections. Found: " + cnt + " connections with 0 length Key.");
                    lstProgress.Refresh();
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Finished step 1. Imported: " + liconnectionsList.Count + " connections. Found: " + cnt + " connections with 0 length Key.", step));  
                    return true;
                   
                }
                else
                {
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "No Connections were found" , step)); 
                    // The no-connections case returns false with its own message, so callers
                    // cannot tell it from a failure by the return value alone.
                    _errormsg = "Finished step 1. No connections found.";
                    return false;
                }

	        }
	        catch (Exception ex)
	        {
                // Points the user to the log, where the exception text is written along with the
                // step name.
                lstProgress.Items.Insert(0, "Check the Log");
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Exception: " + ex.Message, step)); 
                _errormsg = "Could not Import. Exception: " + ex.Message;
                return false;
	        }
            
        }

        /// <summary>
        /// Reads the LinkedIn connections CSV into a DataTable, then gives each connection in
        /// clsGlobals.liConnections the e-mail of the single CSV row that matches it by name, and
        /// by company when several names match. The table is published to clsGlobals.csvTable and
        /// csvTableSet becomes true only after both phases finish; every false return leaves the
        /// flag false.
        /// </summary>
        public bool dlLIConImpFirstStep2Exec(ListBox lstProgress, string txtCSVLocation, ProgressBar pbarImpCSV, ProgressBar pbarMatchCSV)
        {
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Started LI Con Imp Step 2", "Step 2"));  

            lstProgress.Items.Insert(0, "Started CSV data import");
            
            //Adding to 
                // First Name
                // Last Name
                // E-Mail Address
                // Company
                // Job Title
            // 1 to 6
            DataTable csvtable = new DataTable("CSVConnections");

            // Email has to stay the third column: the matching below reads it by position as
            // ItemArray[2]. Neither CSV reader in this class fills the Key column.
            DataColumn column = new DataColumn("FirstName", typeof(System.String));
            csvtable.Columns.Add(column);

            column = new DataColumn("LastName", typeof(System.String));
            csvtable.Columns.Add(column);

            column = new DataColumn("Email", typeof(System.String));
            csvtable.Columns.Add(column);

            column = new DataColumn("Company", typeof(System.String));
            csvtable.Columns.Add(column);

            column = new DataColumn("Roll", typeof(System.String));
            csvtable.Columns.Add(column);

            column = new DataColumn("Key", typeof(System.String));
            csvtable.Columns.Add(column);

            DataColumn[] PrimaryKeyColumns = new DataColumn[3];
            PrimaryKeyColumns[0] = csvtable.Columns["FirstName"];
            PrimaryKeyColumns[1] = csvtable.Columns["LastName"];
            PrimaryKeyColumns[2] = csvtable.Columns["Company"];


            pbarImpCSV.Minimum = 0;
            pbarMatchCSV.Minimum = 0;

            // The path is saved to the settings before the file is opened, so it is remembered
            // even when reading fails.
            licm.Properties.Settings.Default.CSVFileLocation = txtCSVLocation;
            licm.Properties.Settings.Default.Save();

            int i = 0;
            string Str = "";
            try
            {
                // Reset to the default cursor on the success, no-connections and exception paths
                // below.
                Cursor.Current = Cursors.WaitCursor;
                // Stays false while the table is rebuilt and matched, so the flag is true only
                // when clsGlobals.csvTable holds a finished import.
                clsGlobals.csvTableSet = false;
                DataRow row = null;

                // A missing or unreadable file throws here and ends in the outer catch with false.
                using (StreamReader sr = new StreamReader(txtCSVLocation))
                {
                    // skip the header line
                    string currentLine = sr.ReadLine();
                    lstProgress.Items.Insert(0, "Reading CSV File");
                    lstProgress.Refresh();
                    pbarImpCSV.Maximum = 100;
                    // The bar only jumps to half while lines are read and to full when the file is
                    // done; it does not track single lines.
                    pbarImpCSV.Value = 50;

                    // currentLine will be null when the StreamReader reaches the end of file
                    while ((currentLine = sr.ReadLine()) != null)
	                {
                        //LI Connections extract use "," coma for delimiters, except for
                        //fields with commas, like Location or Roll
                        //Location: Greater Chicago Area,Tennessee 
                        //Roll: "Chief Scientific Officer, Chief Procuct Officer, 

                        //Fixing field with comas using a replace for "," for "^" then slip into ","
                        string[] vals;
                        // A line holding quote-comma-quote is taken as fully quoted: "A","B,
                        // C","D" becomes "A"^"B, C"^"D" and splits into three fields with the
                        // inner comma kept. Other lines are split on every comma.
                        if (currentLine != currentLine.Replace("\",\"", "\"^\""))
                        {
                            currentLine = currentLine.Replace("\",\"", "\"^\"");
                            vals = currentLine.Split(new char[] { '^' });
                        }
                        else
                        {
                            vals = currentLine.Split(new char[] { ',' });
                        }

                        
                        //parse and add
                        try
                        {
                            // Fields are taken by fixed position: 1, 3, 5, 29 and 31. A line with
                            // fewer than 32 fields throws IndexOutOfRangeException, which the
                            // catch below logs before the line is skipped; the quotes are removed
                            // from each kept value.
                            row = csvtable.NewRow();
                            row["FirstName"] = vals[1].Replace("\"", "");
                            row["LastName"] = vals[3].Replace("\"", "");
                            row["Email"] = vals[5].Replace("\"", "");
                            row["Company"] = vals[29].Replace("\"", "");
                            row["Roll"] = vals[31].Replace("\"", "");

                            csvtable.Rows.Add(row);
                         
                        }
                        catch (Exception ex)
                        {
                            // A bad line is logged with its text and skipped; reading goes on with
                            // the next line.
                            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Had a problem importing line. Reason: " + ex.Message, "Step 2"));
                            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Had a problem importing line: " + currentLine, "Step 2"));
                            lstProgress.Items.Insert(0, "Had a problem importing line. Reason: " + ex.Message );
                        }

                        
	                }

                    pbarImpCSV.Value = 100;
                }

                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Finisged CSV Imprt", "Step 2"));  
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, csvtable.Rows.Count + " rows were imporetd.", "Step 2")); 
                lstProgress.Items.Insert(0, "Finisged CSV Imprt");
                lstProgress.Items.Insert(0, csvtable.Rows.Count + " rows were imporetd.");


                // Matching needs the connection list from step 1; without it the method returns
                // false after reading the file, and the freshly read table is not published.
                if (clsGlobals.liConnections.Count == 0)
                {
                    Cursor.Current = Cursors.Default;
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Could not match the CSV data. No connections where imported in step 1.", "Step 2")); 
                    _errormsg = "Could not match the CSV data. No connections where imported in step 1";
                    return false;
                }

                lstProgress.Items.Insert(0, "Start Email insertion into imported contacts. This may take few seconds.");
                //Match the connections with the CSV file the Email Address
                int q = 0;
                // One step per connection; Value runs from 0 to Count - 1.
                pbarMatchCSV.Maximum = clsGlobals.liConnections.Count;
                
                
                for (i = 0; i < clsGlobals.liConnections.Count; i++)
                {
                    // true means still unmatched; it turns false only on a unique match, and q
                    // counts the connections left without an e-mail.
                    bool doneLooking = true;
                    pbarMatchCSV.Value = i;
                                        
                    // Builds a DataTable.Select filter, doubling single quotes as its string
                    // syntax needs: O'Neil becomes FirstName = 'O''Neil'.
                    Str = " FirstName = '" + clsGlobals.liConnections[i].PrivateName.Replace("'", "''") + "'" +
                        " AND LastName = '" + clsGlobals.liConnections[i].FamilyName.Replace("'", "''") + "'";

                    try
                    {
                        // A filter that cannot be evaluated throws here; the catch below logs it
                        // with the filter and moves on to the next connection.
                        DataRow[] result = csvtable.Select(Str);
                        
                        //If found something
                        if (result.Length > 0)
                        {
                            //If Found one value (hopefully the right one :)  
                            //We find some connections who do have email, but is not
                            //the one in the linkedin connections extracts. So, we need to
                            //double check if they match, just in case the use change the email address
                            //at linkedin and the extraction is not updated.
                            //Assuming also that the current user original email is not in the 
                            //connectionts extraction list.
                            if (result.Length == 1)
                            {
                                //Found ok
                                clsGlobals.liConnections[i].Email = result[0].ItemArray[2].ToString();
                                // Exactly one row with the same first and last name is taken as
                                // the match, and its Email value is copied.
                                doneLooking = false;
                            }
                            //else several connections share the same name,
                            //so filter by the company name too
                            else
                            {
                                // Several rows share the name; the company is added as a
                                // tie-breaker only when the connection has one, otherwise the
                                // connection stays unmatched.
                                if (clsGlobals.liConnections[i].Company != null && clsGlobals.liConnections[i].Company.Length > 0)
                                {
                                    Str += " AND Company = '" + clsGlobals.liConnections[i].Company.Replace("'", "''") + "'";

                                    // Only a single row after adding the company counts; zero or
                                    // several rows leave the connection unmatched.
                                    result = csvtable.Select(Str);
                                    if (result.Length == 1)
                                    {
                                        //Found ok
                                        clsGlobals.liConnections[i].Email = result[0].ItemArray[2].ToString();
                                        doneLooking = false;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e2)
                    {
                        // The failing filter text and index are written to the log and the
                        // progress list; this connection counts as unmatched.
                        clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Exception filtering: " + e2.Message, "Step 2")); 
                        clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "i: " + i + "Filter: " + Str, "Step 2")); 
                        lstProgress.Items.Insert(0, "Exception filtering: " + e2.Message);
                        lstProgress.Items.Insert(0, "i: " + i + "Filter: " + Str);
                    }

                    if (doneLooking == true)
                    {
                        q++;
                    }

                }
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Finished LI Connections and CSV matching", "Step 2")); 
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "There were: " + q + " unidentified Emails during the match.", "Step 2"));
                Cursor.Current = Cursors.Default;
                lstProgress.Items.Insert(0, "Finished LI Connections and CSV matching");
                lstProgress.Items.Insert(0, "There were: " + q + " unidentified Emails.");

                // The table becomes the shared CSV table only after reading and matching both
                // finished without reaching the outer catch.
                clsGlobals.csvTable = csvtable;
                clsGlobals.csvTableSet = true;
            }
            catch (Exception exCSV)
            {
                // Any exception outside the per-line and per-connection catches ends here;
                // _errormsg gets a fixed text and the details go to the log.
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Exception: " + exCSV.Message, "Step 2"));  
                Cursor.Current = Cursors.Default;
                _errormsg = "Opppssss... had an error. Check the Log.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the same LinkedIn connections CSV as the step 2 import, but straight into
        /// clsGlobals.csvTable and without matching or progress controls. Returns true when the
        /// file was read through, even if some lines were skipped.
        /// </summary>
        public bool LIConntactsCSVImport(string txtCSVLocation)
        {
            //Adding to 
            // First Name
            // Last Name
            // E-Mail Address
            // Company
            // Job Title
            // 1 to 6
            clsGlobals.csvTable = new DataTable("CSVConnections");

            // The shared table is replaced before the file is opened, so a failed read leaves an
            // empty table in clsGlobals.csvTable. Email is again the third column.
            DataColumn column = new DataColumn("FirstName", typeof(System.String));
            clsGlobals.csvTable.Columns.Add(column);

            column = new DataColumn("LastName", typeof(System.String));
            clsGlobals.csvTable.Columns.Add(column);

            column = new DataColumn("Email", typeof(System.String));
            clsGlobals.csvTable.Columns.Add(column);

            column = new DataColumn("Company", typeof(System.String));
            clsGlobals.csvTable.Columns.Add(column);

            column = new DataColumn("Roll", typeof(System.String));
            clsGlobals.csvTable.Columns.Add(column);

            column = new DataColumn("Key", typeof(System.String));
            clsGlobals.csvTable.Columns.Add(column);

            DataColumn[] PrimaryKeyColumns = new DataColumn[3];
            PrimaryKeyColumns[0] = clsGlobals.csvTable.Columns["FirstName"];
            PrimaryKeyColumns[1] = clsGlobals.csvTable.Columns["LastName"];
            PrimaryKeyColumns[2] = clsGlobals.csvTable.Columns["Company"];

            // Saves the path to the settings before reading, as the step 2 import does.
            licm.Properties.Settings.Default.CSVFileLocation = txtCSVLocation;
            licm.Properties.Settings.Default.Save();

            
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Set to false at the start; this method does not set it back to true.
                clsGlobals.csvTableSet = false;
                DataRow row = null;

                // A missing file throws here and is caught below, with the exception text in
                // _errormsg.
                using (StreamReader sr = new StreamReader(txtCSVLocation))
                {
                    // skip the header line
                    string currentLine = sr.ReadLine();

                    // currentLine will be null when the StreamReader reaches the end of file
                    while ((currentLine = sr.ReadLine()) != null)
                    {
                        //LI Connections extract use "," coma for delimiters, except for
                        //fields with commas, like Location or Roll
                        //Location: Greater Chicago Area,Tennessee 
                        //Roll: "Chief Scientific Officer, Chief Procuct Officer, 

                        //Fixing field with comas using a replace for "," for "^" then slip into ","
                        string[] vals;
                        // Same field split as the step 2 import: quoted lines split on the
                        // quote-comma-quote boundaries, other lines on every comma.
                        if (currentLine != currentLine.Replace("\",\"", "\"^\""))
                        {
                            currentLine = currentLine.Replace("\",\"", "\"^\"");
                            vals = currentLine.Split(new char[] { '^' });
                        }
                        else
                        {
                            vals = currentLine.Split(new char[] { ',' });
                        }


                        //parse and add
                        try
                        {
                            // Same fixed field positions, 1, 3, 5, 29 and 31; a line with fewer
                            // than 32 fields throws and is logged and skipped below.
                            row = clsGlobals.csvTable.NewRow();
                            row["FirstName"] = vals[1].Replace("\"", "");
                            row["LastName"] = vals[3].Replace("\"", "");
                            row["Email"] = vals[5].Replace("\"", "");
                            row["Company"] = vals[29].Replace("\"", "");
                            row["Roll"] = vals[31].Replace("\"", "");

                            clsGlobals.csvTable.Rows.Add(row);

                        }
                        catch (Exception ex)
                        {
                            // Bad lines go only to the log; no progress list is updated here.
                            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Had a problem importing line. Reason: " + ex.Message, "Step 2"));
                            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Had a problem importing line: " + currentLine, "Step 2"));
                        }


                    }

                }

                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Finisged CSV Imprt", "Step 2"));
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, clsGlobals.csvTable.Rows.Count + " rows were imporetd.", "Step 2"));
                
                // The row count in the log above is the only record of how many lines were
                // accepted.
                return true;


               
            }
            catch (Exception ex)
            {
                // Only the exception message is kept; nothing is written to the log on this path.
                _errormsg = ex.Message;
                return false;
            }
        }

        #region LinkedAPI Entities

        /// <summary>
        /// SharedRelationToViewer appends to this list on each call and nothing in this class
        /// clears it, so relations from several members add up.
        /// </summary>
        private List<clsLIRelation> _lirelations = new List<clsLIRelation>();
        /// <summary>
        /// Total reported by the API for the last member queried, which can be larger than the
        /// number of entries added to RelationsList.
        /// </summary>
        private int _sharedrelationstotal = 0;
        
        public List<clsLIRelation> RelationsList
        {
            get { return _lirelations; }
        }

        public int SharedRelationsTotal
        {
            get { return _sharedrelationstotal; }
        }

        /// <summary>                 
        /// Get the shared connections of a LI Member                
        /// </summary>                  
        public bool SharedRelationToViewer(string liCode, string step)
        {
            // Asks for the relation-to-viewer block of one member, with up to 50 shared
            // connections in the response.
            string url = Properties.Settings.Default.LIAPIServer + "/v1/people/id=" + liCode + ":(relation-to-viewer)?count=50";
            string req = "";

            

            // There is no try block here, so exceptions from the request, the deserializer or the
            // number conversion reach the caller.
            req = clsLIToken.oauth.APIWebRequest("GET", url, null);

            // A response without <person> changes neither the list nor the total, and the method
            // still returns true.
            if (req.IndexOf("<person>") >= 0)
            {
                LICMBase.Data.person lipPerson = LICMBase.Data.person.Deserialize(req);
                // Convert.ToInt32 throws on a total that is not a whole number.
                _sharedrelationstotal = Convert.ToInt32(lipPerson.relationtoviewer.connections.total);
                for (int j = 0; j < lipPerson.relationtoviewer.connections.connection.Count; j++)
                {
                    clsLIRelation lir = new clsLIRelation();

                    // Only the ID and the two name fields are copied for each shared connection.
                    lir.Id = lipPerson.relationtoviewer.connections.connection[j].person.id;
                    lir.FamilyName = lipPerson.relationtoviewer.connections.connection[j].person.lastname;
                    lir.PrivateName = lipPerson.relationtoviewer.connections.connection[j].person.firstname;
                    _lirelations.Add(lir);

                }
            }

            // Returns true on every path that does not throw.
            return true;
        }

        /// <summary>                 
        /// Import the new connections made by the connections since a date
        /// </summary>                  
        public bool GetConnectionsUpdates(int intStart, int intRange, DateTime dtAddedAfter, TextBox txtProgress, string step)
        {
            // Cleared so the caller can tell this run's failure from an earlier one.
            _errormsg = "";

            // Logged under the fixed "LIUpdatesImport" tag, while the progress log below uses the
            // caller's step.
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "About to import LI API Updates from: " + dtAddedAfter.ToShortDateString(), "LIUpdatesImport"));

            //converting the dates into milliseconds
            DateTime dtOrigin = new DateTime(1970, 1, 1);
            DateTime dtTemp = new DateTime(dtAddedAfter.Year, dtAddedAfter.Month, dtAddedAfter.Day);
            TimeSpan tsEpoch = (dtTemp - dtOrigin);
            // Same date-to-milliseconds conversion as GetConnections: the date is cut to midnight
            // and counted from 1970-01-01, so one day past the origin gives 86,400,000.
            long lngAddedTime = tsEpoch.Ticks / System.TimeSpan.TicksPerMillisecond;
            // Only connection updates (type=CONN) after the date are asked for, in a single
            // request for one page of intRange items starting at intStart; there is no paging loop
            // here.
            string firstUrl = Properties.Settings.Default.LIAPIServer + "/v1/people/~/network/updates?type=CONN&after=" + lngAddedTime + "&count=" + intRange + "&start=" + intStart;

            try
            {
                txtProgress.Text = "About to start importing LI Updates.";
                txtProgress.Refresh();

                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Starting to import LI Updates", step));
                string req = "";

                // The whole response is also written to the console.
                req = clsLIToken.oauth.APIWebRequest("GET", firstUrl, null);
                Console.WriteLine(req);


                txtProgress.Text = "Imported Updats.";
                txtProgress.Refresh();

                int nNumImported = 0;
                bool thereWasError = false;
                //Verify conection
                if (req.Length > 0)
                {
                    // An empty response skips all processing and the method still returns true.
                    LICMBase.Data.updates linetwork = LICMBase.Data.updates.Deserialize(req);
                    Console.WriteLine(linetwork.total);
                    
                    int connUpdates = linetwork.update.Count;
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "There are: " + connUpdates + " new updates.", "LIUpdatesImport"));

                    for (int i = 0; i < connUpdates; i++)
                    {
                        // Only updates of type "CONN" are processed; every other type falls
                        // through the switch unchanged.
                        switch (linetwork.update[i].updatetype)
                        {
                            case "CONN":

                                clsLIConnection lic = new clsLIConnection();
                                // One extra profile request per update; GetLIMemberProfile returns
                                // null when that request fails or returns nothing, and sets
                                // _errormsg on failure.
                                LICMBase.Data.personProfile lieffconn = GetLIMemberProfile(linetwork.update[i].updatecontent[0].connections.person[0].id);

                                lic.Id = linetwork.update[i].updatecontent[0].connections.person[0].id;
                                // The key is parsed with the "key=" marker here, while
                                // GetConnections uses "id=", so keys from the two imports may be
                                // taken from different URL parameters.
                                lic.Key = clsUtils.ParseWord(linetwork.update[i].updatecontent[0].connections.person[0].sitestandardprofilerequest.url, "key=", "&");
                                lic.PrivateName = linetwork.update[i].updatecontent[0].connections.person[0].firstname;
                                lic.FamilyName = linetwork.update[i].updatecontent[0].connections.person[0].lastname;

                                //Look for this person in the complete profile list, if found , we have the new persons complete profile, not default.
                                if (lieffconn == null)
                                {
                                    // Without a profile the new person is stored as level 2 with
                                    // "0" birth date parts and 0 contacts; location, company and
                                    // NewSince stay unset.
                                    lic.Level = 2;
                                    lic.DateOfBirth_Year = "0";
                                    lic.DateOfBirth_Month = "0";
                                    lic.DateOfBirth_Day = "0";
                                    lic.NumOfContacts = 0;
                                }
                                else
                                {
                                    // The profile's distance field becomes the level, for example
                                    // "2" for a second-degree member.
                                    lic.Level = Convert.ToInt32(lieffconn.distance);
                                    lic.Industry = lieffconn.industry;
                                    lic.Country = lieffconn.location.country.code;
                                    lic.Location = lieffconn.location.name;
                                    lic.DateOfBirth_Year = lieffconn.dateofbirth.year;
                                    lic.DateOfBirth_Month = lieffconn.dateofbirth.month;
                                    lic.DateOfBirth_Day = lieffconn.dateofbirth.day;
                                    lic.MainAddress = lieffconn.mainaddress;
                                    lic.PictureURL = lieffconn.pictureurl;
                                    lic.NewSince = dtAddedAfter;
                                    // num-related-connections is part of the field list
                                    // GetLIMemberProfile requests; a missing or non-numeric value
                                    // throws here and ends the whole import in the catch.
                                    lic.SharedConnections = Convert.ToInt32(lieffconn.relationtoviewer.numrelatedconnections);

                                    //Create connections family and phones
                                    if (clsUtils.IsNumeric(lieffconn.phonenumbers.total))
                                    {
                                        int k = Convert.ToInt32(lieffconn.phonenumbers.total);
                                        for (int n = 0; n < k; n++)
                                        {
                                            switch (lieffconn.phonenumbers.phonenumber[n].phonetype)
                                            {
                                                case "home":
                                                    lic.PhoneHome = lieffconn.phonenumbers.phonenumber[n].phonenumber;
                                                    break;
                                                case "work":
                                                    lic.PhoneWork = lieffconn.phonenumbers.phonenumber[n].phonenumber;
                                                    break;
                                                case "mobile":
                                                    lic.PhoneCellular = lieffconn.phonenumbers.phonenumber[n].phonenumber;
                                                    break;
                                            }
                                        }
                                    }

                                    if (clsUtils.IsNumeric(lieffconn.imaccounts.total))
                                    {
                                        int k = Convert.ToInt32(lieffconn.imaccounts.total);
                                        for (int n = 0; n < k; n++)
                                        {
                                            switch (lieffconn.imaccounts.imaccount[n].imaccounttype)
                                            {
                                                case "skype":
                                                    lic.IMSkype = lieffconn.imaccounts.imaccount[n].imaccountname;
                                                    break;
                                                case "msn":
                                                    lic.IMMsn = lieffconn.imaccounts.imaccount[n].imaccountname;
                                                    break;
                                            }
                                        }
                                    }

                                    // Same location rules as in GetConnections: the lowercase "us"
                                    // test picks the US case, a comma splits the text, and an
                                    // empty Area or City is filled from the other part.
                                    string Country = "";
                                    string Area = "";
                                    string City = "";
                                    bool USA = false;
                                    //find out if it is USA
                                    if (lic.Country.Contains("us"))
                                    {
                                        USA = true;
                                    }

                                    int posDivider = 0;
                                    if (lic.Location.Length > 0)
                                    {
                                        string Location = lic.Location;

                                        posDivider = (Location.IndexOf(","));
                                        //If there is more than one item in the locatio
                                        if (posDivider > 0 && !USA)
                                        {
                                            Area = Location.Substring(0, posDivider).Trim();
                                            Country = Location.Substring(posDivider + 1).Trim();
                                            if (Country.IndexOf("Area") > 0)
                                            {
                                                City = Location.Substring(0, posDivider);
                                                Area = Country;
                                                Country = Country.Replace("Area", "").Trim();
                                            }

                                        }
                                        else if (!USA)
                                        {
                                            Country = Location.Trim();
                                        }
                                        else
                                        {
                                            Country = "USA";
                                            posDivider = (Location.IndexOf(","));
                                            //If there is more than one item in the locatio
                                            if (posDivider > 0)
                                            {
                                                City = Location.Substring(0, posDivider).Trim();
                                                Area = Location.Substring(posDivider + 1).Trim();
                                            }
                                            else
                                            {
                                                Area = Location.Trim();
                                            }
                                        }

                                        if (Area.Length > 0 && City.Length == 0)
                                        {
                                            City = Area.Replace("Area", "").Replace("Greater", "").Trim();
                                        }
                                    }

                                    // Replaces the country code from the profile with the derived
                                    // name, or "" when the location was empty.
                                    lic.Country = Country;
                                    lic.Area = Area;
                                    lic.City = City;

                                    lic.Company = "";
                                    lic.Roll = "";
                                    // Only the first position, and only when its iscurrent text
                                    // contains "true", gives Company and Roll.
                                    if (lieffconn.positions.position.Count > 0 && lieffconn.positions.position[0].iscurrent.Contains("true"))
                                    {
                                        lic.Company = lieffconn.positions.position[0].company.name;
                                        lic.Roll = lieffconn.positions.position[0].title;
                                    }

                                    //numconnections can be "500+" and it will fail the 
                                    //convertion to Int16
                                    if (clsUtils.IsNumeric(lieffconn.numconnections.Trim()))
                                    {
                                        // A trimmed numeric value is converted; text such as
                                        // "500+" takes the -1 branch.
                                        lic.NumOfContacts = Convert.ToInt32(lieffconn.numconnections);
                                    }
                                    else
                                    {
                                        lic.NumOfContacts = -1;
                                    }

                                }



                                // A failed insert only raises the error flag; the sub-connection
                                // below is still created for this update.
                                if (!lic.AddToDB())
                                {
                                    thereWasError = true;
                                }

                                //Creating the relation between the connection and his connection !
                                clsSubConnection lis = new clsSubConnection();
                                // Links the member whose update this is, the first update content,
                                // to the first person listed as that member's new connection; any
                                // further contents or persons are not read.
                                lis.NameConnection = linetwork.update[i].updatecontent[0].firstname + " " + linetwork.update[i].updatecontent[0].lastname;
                                lis.KeyConnection = clsUtils.ParseWord(linetwork.update[i].updatecontent[0].sitestandardprofilerequest.url, "key=", "&");

                                lis.Id = linetwork.update[i].updatecontent[0].connections.person[0].id;
                                lis.NameSubConnection = linetwork.update[i].updatecontent[0].connections.person[0].firstname + " " + linetwork.update[i].updatecontent[0].connections.person[0].lastname;
                                lis.KeySubConnection = clsUtils.ParseWord(linetwork.update[i].updatecontent[0].connections.person[0].sitestandardprofilerequest.url, "key=", "&");

                                //Increase the update counter
                                if (lis.AddSubConnection2DB())
                                {
                                    txtProgress.Text = "At: " + i + " of: " + connUpdates + "Added new sub relation. From: " + lis.NameConnection + " to: " + lis.NameSubConnection;
                                    txtProgress.Refresh();
                                    // Counts relations stored in this run; the counter is not
                                    // reported by this method.
                                    nNumImported ++;
                                }
                                else
                                {
                                    // The failure is logged with the update headline and the
                                    // sub-connection's own error message, and the loop continues.
                                    thereWasError = true;
                                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Faile to add LI Update: " + linetwork.update[i].updatecontent[0].headline + " ,Reson: " + lis.ErrorMsg, "LIUpdatesImport"));
                                }
                                break;
                        }

                    }
                }
                // Errors only produce a log entry; the method returns true unless an exception
                // reached the catch below.
                if (thereWasError)
                {
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Import completed with some errors. Check the Log.", "LIUpdatesImport"));
                }
            }
            catch (Exception ex)
            {
                _errormsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fetches one member's full profile with the import fields plus the number of related
        /// connections, or returns null when the response is empty or the request or parsing
        /// throws.
        /// </summary>
        public LICMBase.Data.personProfile GetLIMemberProfile(string id)
        {
            try
            {
                string req = "";

                req = clsLIToken.oauth.APIWebRequest("GET", Properties.Settings.Default.LIAPIServer + "/v1/people/id=" + id + ":(" + strImpFields + ",relation-to-viewer:(num-related-connections))", null);
                if (req.Length > 0)
                {
                    return LICMBase.Data.personProfile.Deserialize(req);
                }

            }
            catch (Exception ex)
            {
                // The exception is not rethrown; callers see null and can read the message from
                // ErrorMsg.
                _errormsg = ex.Message;
            }
            return null;
        }

        #region Send LI Messages

        /// <summary>
        /// Sends one LinkedIn message to the members whose IDs are the dictionary keys, with the
        /// values as display names. sendtype 1 sends the same text to everyone, all at once when
        /// sendbatch is 0 or else in groups of sendbatch; sendtype 2 sends a personalized copy to
        /// each member. The first failed send in sendtype 1 ends the run, so earlier groups may
        /// already be delivered.
        /// </summary>
        public bool SendLIMessages(Dictionary<string, string> ids, bool copysender, string subject, string body, int sendtype, int sendbatch, string greating)
        {
            // The signature is added before the branches, so both send types carry it.
            body = body + Environment.NewLine + Environment.NewLine + "(*) sent by my LICM";

            string mysRecipients = "" ;
                //Programing decition table
            
                switch (sendtype)
                {
                    //Send normal message individual or batch
                    case 1:
                        clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Starr sending LI Message. Batch = " + sendbatch.ToString(), ""));
                        if (sendbatch == 0)
                        {
                            foreach (KeyValuePair<string, string> liid in ids)
                            {
                                // Each key becomes one recipient element pointing at '/people/'
                                // plus the key.
                                mysRecipients = mysRecipients + "<recipient><person path='/people/" + liid.Key + "'/></recipient>";
                            }

                            // With no grouping every recipient goes into one message; with empty
                            // ids the message has no recipients except the sender copy.
                            if (!SendSingleLIMessage(mysRecipients, copysender, subject, body))
                            {
                                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Error sending LI Message: " + _errormsg, ""));
                                return false;
                            }
                        }
                        else
                        {
                            int l = 0;
                            // m is the next count at which a group is sent. With 5 IDs and
                            // sendbatch 2 groups go out after the 2nd and 4th recipient, and the
                            // 5th goes out after the loop.
                            int m = sendbatch;
                            foreach (KeyValuePair<string, string> liid in ids)
		                    {
                                mysRecipients = mysRecipients + "<recipient><person path='/people/" + liid.Key + "'/></recipient>";
                                l++;
                                if (l == m)
                                {
                                    if (!SendSingleLIMessage(mysRecipients, copysender, subject, body))
                                    {
                                        clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Error sending LI Message: " + l + " " + liid.Value + ". Reason: " + _errormsg, ""));
                                        return false;
                                    }
                         
                                    // The recipient list starts over for the next group, and the
                                    // next threshold moves sendbatch further.
                                    mysRecipients = "";
                                    m += sendbatch ;
                                }
		                    }

                            // Sends the last, partial group; when the count divides evenly the
                            // list is empty and nothing more is sent.
                            if (mysRecipients.Length > 0)
                            {
                                if (!SendSingleLIMessage(mysRecipients, copysender, subject, body))
                                {
                                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Error sending last LI Message: " + _errormsg, ""));
                                    return false;
                                }
                            }

                        }
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Successfuly sent all batches of LI Messages", ""));
                    // Reached when every group was sent; with grouping and empty ids no message is
                    // sent and true is still returned.
                    return true; 
                    //Send personalized messages 
                case 2:
                    // Counts failed personalized sends; unlike sendtype 1, one failure does not
                    // stop the loop.
                    int n = 0;
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Starting to send personalized LI Messages", "")); 
                    foreach (KeyValuePair<string, string> liid in ids)
                    {
                        mysRecipients = "<recipient><person path='/people/" + liid.Key + "'/></recipient>";
                        // The greeting has every lowercase "x" removed, then the contact name from
                        // clsUtils.getContactName, a comma and a blank line are put before the
                        // body.
                        string myBody = greating.Replace("x","") + " " + clsUtils.getContactName(liid.Value) + "," + Environment.NewLine + Environment.NewLine + body;
                        
                        if (!SendSingleLIMessage(mysRecipients, copysender, subject, myBody))
                        {
                            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Error sending  LI Message to: " + liid.Value + ". Reason: " + _errormsg, ""));
                            n ++ ;
                        }
                        else
                        {
                            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Message sent to: " + liid.Value , ""));
                        }
                        
                    }
                    //No message was sent
                    if (n == ids.Count)
                    {
                        // All sends failed. Empty ids also land here, since 0 failures equals 0
                        // entries, so that case returns false.
                        clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Failed to send the messages." , ""));
                        return false;
                    }
                    //if the counter is less than number of messages, then not all where sent.
                    if (n > 0 & n < ids.Count)
                    {
                        // Partial success is logged but still returns true below.
                        clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Successfuly sent some personalized LI Messages. There were: " + n + "errors sending the messages out of: " + ids.Count + "messages" , ""));
                    }
                    //All messages were sent
                    if (n == 0)
                    {
                        clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Successfuly sent all personalized LI Messages", ""));
                    }

                    // True when at least one personalized message went out.
                    return true;
                default:
                    // Any sendtype other than 1 or 2 sends nothing.
                    _errormsg = "Wrong send type";
                    return false;
            }
        }


        /// <summary>
        /// Posts one mailbox-item XML document to the messaging endpoint. ids must already be a
        /// string of recipient elements, as SendLIMessages builds them, because it is inserted
        /// without escaping.
        /// </summary>
        public bool SendSingleLIMessage(string ids, bool copysender, string subject, string body)
        {
            string str = "<?xml version='1.0' encoding='UTF-8'?>";
            str += "<mailbox-item>";
            str += "<recipients>";
            //sends copy to sender
            if (copysender)
            {
                // '/people/~' addresses the signed-in member, so the sender receives the same
                // message.
                str += "<recipient><person path='/people/~'/></recipient>";
            }
            str += ids;
            str += "</recipients> ";
            // SecurityElement.Escape turns <, >, &, " and ' into XML entities, so user text cannot
            // break the document.
            str += "<subject>" + System.Security.SecurityElement.Escape(subject) + "</subject>";
            str += "<body>" + System.Security.SecurityElement.Escape(body) + "</body></mailbox-item>";
            //We leave VE out because we are not adding a path.
            string req = clsLIToken.oauth.APIWebRequest("POST", OAuthLinkedIn.MESSAGING, str);
            //If req and there was nothing returned, message was successful
            if (req.Length > 0)
            {
                // Any response text is treated as an error and kept as the error message.
                _errormsg = req;
                return false;
            }

            return true;
        }
        #endregion
        #region Send emails

        /// <summary>
        /// Sends the given text by SMTP to the addresses in the dictionary keys, with the values as
        /// display names for the greeting. sendtype 1 sends one mail to all or to groups of
        /// sendbatch, sendtype 2 one personalized mail per address; every branch stops at the first
        /// bad address or failed send and returns false.
        /// </summary>
        public bool SendEmails(Dictionary<string, string> ids, bool copysender, string subject, string body, int sendtype, int sendbatch, string greating, bool isHTML)
        {
            string fromformail = licm.Properties.Settings.Default.SMTPReplyEmail;

            // The stored password goes through clsUtils.UnprotectPassword before it is used.
            string smtppwd = clsUtils.UnprotectPassword(licm.Properties.Settings.Default.SMTPPassword);
            string smtpserver = licm.Properties.Settings.Default.SMTPServer;
            string smtpuserid = licm.Properties.Settings.Default.SMTPUserId;

            body = body + Environment.NewLine + Environment.NewLine + "(*) sent by my LICM";

            // One client and one message serve every send below; the To list and the body are
            // changed between sends, so the order of these changes matters.
            System.Net.Mail.SmtpClient mailclient = new System.Net.Mail.SmtpClient();
            System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
            message.From = new System.Net.Mail.MailAddress(fromformail);
            //sends copy to sender
            if (copysender)
            {
                // The sender copy is a blind copy, so recipients do not see it.
                message.Bcc.Add(message.From);
            }

            mailclient.Host = smtpserver;
            mailclient.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
            // Without a user ID the client sends without credentials and without SSL.
            if (smtpuserid.Length > 0)
            {
                mailclient.Credentials = new System.Net.NetworkCredential(smtpuserid, smtppwd);
                // The user and password go only over an encrypted (STARTTLS) connection.
                mailclient.EnableSsl = true;
            }

            message.Subject = subject;

            //The body of the messagem, to be replaced if it is personalized
            message.Body = body;

            // With isHTML set, the body, including the appended signature and any greeting, is
            // sent as HTML.
            message.IsBodyHtml = isHTML;

            //Port for SMTP
            mailclient.Port = 25;

            // The same sendtype values as in SendLIMessages: 1 for one text to all or by groups, 2
            // for one personalized mail per address.
            switch (sendtype)
            {
                //Send normal message individual or batch
                case 1:
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Starr sending Emails. Batch = " + sendbatch.ToString(), ""));
                    if (sendbatch == 0)
                    {
                        foreach (KeyValuePair<string, string> liid in ids)
                        {
                            try
                            {
                                // MailAddress throws on text it cannot parse as an address; in
                                // this branch that happens before anything is sent.
                                System.Net.Mail.MailAddress to = new System.Net.Mail.MailAddress(liid.Key);
                                message.To.Add(to);
                            }
                            catch (Exception ex)
                            {
                                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Problem adding To Email:" + ex.Message + ". Email not added", ""));
                                _errormsg = ex.Message;
                                return false;
                            }
                        }

                        try
                        {
                            // All addresses go out in one mail in the To field, so each recipient
                            // sees the others.
                            mailclient.Send(message);

                        }
                        catch (Exception ex)
                        {
                            _errormsg = ex.Message;
                            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Error sending Email Message: " + _errormsg, ""));
                            return false;
                        }

                    }
                    else
                    {
                        int l = 0;
                        // Same threshold scheme as SendLIMessages: with 5 addresses and sendbatch
                        // 2, mails go out after the 2nd and 4th address and the last one after the
                        // loop.
                        int m = sendbatch;
                        foreach (KeyValuePair<string, string> liid in ids)
                        {
                            try
                            {
                                System.Net.Mail.MailAddress to = new System.Net.Mail.MailAddress(liid.Key);
                                message.To.Add(to);
                            }
                            catch (Exception ex)
                            {
                                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Problem adding To Email:" + ex.Message + ". Email not added", ""));
                                _errormsg = ex.Message;
                                // A bad address in the middle ends the run after earlier groups
                                // were already mailed.
                                return false;
                            }


                            l++;
                            if (l == m)
                            {
                                try
                                {
                                    mailclient.Send(message);

                                }
                                catch (Exception ex)
                                {
                                    _errormsg = ex.Message;
                                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Error sending Email Message: " + _errormsg, ""));
                                    return false;
                                }
                                // Clearing To here is what keeps the next group from also mailing
                                // the previous addresses.
                                message.To.Clear();
                                m += sendbatch;
                            }
                        }
                        
                        //Clear the remaining emails, if there are not a full group of emails, send them at the end.
                        if (message.To.Count > 0)
	                    {
                            // Sends the last, partial group; when the count divides evenly To is
                            // empty and nothing more is sent.
                            try
                            {
                                mailclient.Send(message);

                            }
                            catch (Exception ex)
                            {
                                _errormsg = ex.Message;
                                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Error sending Email Message: " + _errormsg, ""));
                                return false;
                            }
	                    }
                       


                    }
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Successfuly sent all batches of LI Messages", ""));
                    return true;
                //Send personalized messages 
                case 2:
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Starting to send personalized Email Messages", ""));
                    foreach (KeyValuePair<string, string> liid in ids)
                    {
                        // Each personalized mail starts with an empty To list, so only the current
                        // address receives it.
                        message.To.Clear();
                        try
                        {
                            System.Net.Mail.MailAddress to = new System.Net.Mail.MailAddress(liid.Key);
                            message.To.Add(to);
                        }
                        catch (Exception ex)
                        {
                            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Problem adding To Email:" + ex.Message + ". Email not added", ""));
                            _errormsg = ex.Message;
                            return false;
                        }

                        //replacing the body
                        string myBody = greating.Replace("x", "") + " " + clsUtils.getContactName(liid.Value) + "," + Environment.NewLine + Environment.NewLine + body;
                        // Body is replaced for each recipient; the greeting has every lowercase
                        // "x" removed before the contact name is added.
                        message.Body = myBody;

                        try
                        {
                            mailclient.Send(message);

                        }
                        catch (Exception ex)
                        {
                            _errormsg = ex.Message;
                            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Error sending Email Message to: " + liid.Key + ". Reason: " + _errormsg, ""));
                            // The first failed send ends the run; mails to earlier addresses are
                            // already out.
                            return false;
                        }

                    }

                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Successfuly sent all personalized Email Messages", ""));
                    // With empty ids no mail is sent and true is returned.
                    return true;
                default:
                    // Any other sendtype sends nothing.
                    _errormsg = "Wrong send type";
                    return false;
            }
        }


        #endregion
        #endregion

        /// <summary>             
        /// Login to LI
        /// </summary>             
        public bool LoginToLinkedIn()
        {
            // Runs the three OAuth 1.0a steps in their required order, request token, user
            // authorization, access token, storing the tokens on clsLIToken; then reads the
            // signed-in member's profile to set MyFirstName and sends a usage-log request.
            try
            {
                // The request token has to exist before authorization, and authorization has to
                // finish before the access token can be asked for, so these calls cannot be
                // reordered.
                clsLIToken.requestToken = clsLIToken.oauth.getRequestToken();
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Received request token", "Login"));
                // Shows the working-in-background cursor while the user authorizes, then restores
                // the default.
                Cursor.Current = Cursors.AppStarting;
                clsLIToken.oauth.authorizeToken();
                Cursor.Current = Cursors.Default;
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Token was authorized", "Login"));
                clsLIToken.accessToken = clsLIToken.oauth.getAccessToken();
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Access token was received", "Login"));

                //Pega a identificacao do usuario e a envia para o nosso site de LOG sem retornar as informacoes.
                string loginreq = clsLIToken.oauth.APIWebRequest("GET", Properties.Settings.Default.LIAPIServer + "/v1/people/~:(id,first-name,last-name,industry,site-standard-profile-request,headline,num-connections,location,positions)", null);
                // The member key is taken with the "key=" and "&" markers from the profile
                // response text, without deserializing it.
                string liID = clsUtils.ParseWord(loginreq, "key=", "&");
                // First and last name are cut from the raw response between the element name and
                // the next "<".
                _myfirstname = clsUtils.ParseWord(loginreq, "first-name>" , "<");
                string liLast = clsUtils.ParseWord(loginreq, "last-name>", "<");
                string liActionLog;

                //Address max is 255. It the user put a long title in the profile, it fails.
                string liname = _myfirstname + "," + liLast;
                if(liname.Length >150)
                {
                    // Longer names keep their first 149 characters: a 160-character name becomes
                    // 149.
                    liname = liname.Substring(0,149);
                }

                // The log request carries the product version, the member key and the name,
                // escaped with Uri.EscapeDataString.
                liActionLog = "http://www.usage-log.example/LICM/AddToLog.asp?Application=LICM&Version="  + Application.ProductVersion + "&LinkedInID=" + liID + "&UserName=" + Uri.EscapeDataString(liname);
                // The request is skipped only when the first name and the last name both contain
                // two fixed strings; every other login sends it.
                if (!_myfirstname.Contains("Dana") || !liLast.Contains("Whitfield"))
                {
                    // The result of the log request is not checked.
                    clsUtils.GetURL(liActionLog);
                }
                return true;

            }
            catch (Exception ex)
            {
                // A failure in any step, including the log request, returns false with only the
                // exception message kept.
                _errormsg = ex.Message;
                return false;
            }

        }
    }
}
