/*
 * Holds one LinkedIn contact's profile values and writes them to the Contacts table of an Access
 * database, where a row is matched on Forum = 'LinkedIn' and LinkedInID equal to Key. AddToDB
 * inserts a row only when no row with that key exists, UpdateAllFields rewrites every column of an
 * existing row, and UpdateStringField sets a single named column. Inserts and single-field updates
 * go through the clsSQL helper with the database path from the settings. The full update opens its
 * own OleDb connection instead. Each write method logs failures to clsGlobals.liLog and keeps the
 * failure message in ErrorMsg.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;
namespace licm
{
    /// <summary>
    /// Callers fill the properties first and then call one of the write methods. Key must be set
    /// before any write, because every statement finds or creates the row by it.
    /// </summary>
    public class clsLIConnection
    {
        string _id;
        string _key;
        string _privatename;
        string _familyname;
        string _industry;
        string _country;
        string _location;
        string _company;
        string _roll;
        string _email;
        int _numofcontacts;
        DateTime _newsince;
        int _level;
        int _sharedconnections;
        /// <summary>
        /// One helper per contact; AddToDB and UpdateStringField run their statements through it
        /// and read its ErrorMsg after a failure.
        /// </summary>
        clsSQL sqlLib = new clsSQL();
        /// <summary>
        /// Starts empty. AddToDB and UpdateAllFields clear it on entry, but UpdateStringField only
        /// writes it on failure, so after a successful UpdateStringField it still holds whatever an
        /// earlier failed call left.
        /// </summary>
        string _errormsg="";
        string _area="";
        string _city="";
        string _memberofgroups = "";
        string _dateofbirth_year="";
        string _dateofbirth_month="";
        string _dateofbirth_day="";
        string _mainaddress="";
        string _pictureurl="";
        string _phonehome="";
        string _phonework="";
        string _phonecell="";
        string _imskype="";
        string _immsn="";



        public clsLIConnection()
        {
        }
        public string ErrorMsg
        {      
            get {return _errormsg;}
        }
        /// <summary>
        /// Id and Key return their fields as set, with no null substitution, so they can be null.
        /// Key is written to the LinkedInID column and is the value every statement matches on; Id
        /// goes to the LinkedInCode column.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        public string PrivateName
        {
            get { return _privatename; }
            set { _privatename = value; }
        }
        /// <summary>
        /// The Name column is built as PrivateName + " " + FamilyName, so PrivateName "Ann" with a
        /// null FamilyName gives "Ann ", and two nulls give a single space.
        /// </summary>
        public string FamilyName
        {
            get { return _familyname; }
            set { _familyname = value; }
        }
        /// <summary>
        /// The field passes through clsUtils.Null2EmpryString before it is returned; the same holds
        /// for the other text getters below.
        /// </summary>
        public string Industry
        {
            get { return (clsUtils.Null2EmpryString(_industry)); }
            set { _industry = value; }
        }
        public string Country
        {
            get { return (clsUtils.Null2EmpryString(_country)); }
            set { _country = value; }
        }
        public string Location
        {
            get { return (clsUtils.Null2EmpryString(_location)); }
            set { _location = value; }
        }
        public string Company
        {
            get { return (clsUtils.Null2EmpryString(_company)); }
            set { _company = value; }
        }
        public string Roll
        {
            get { return (clsUtils.Null2EmpryString(_roll)); }
            set { _roll = value; }
        }
        public string Email
        {
            get { return (clsUtils.Null2EmpryString(_email)); }
            set { _email = value; }
        }
        public string Area
        {
            get { return (clsUtils.Null2EmpryString(_area)); }
            set { _area = value; }
        }
        public string City
        {
            get { return (clsUtils.Null2EmpryString(_city)); }
            set { _city = value; }
        } 
        public string MemberOfGroups
        {
            get { return (clsUtils.Null2EmpryString(_memberofgroups)); }
            set { _memberofgroups = value; }
        }
        public int NumOfContacts
        {
            get { return _numofcontacts; }
            set { _numofcontacts = value; }
        }
        /// <summary>
        /// The birth date parts are kept as strings and pass through clsUtils.Null2Zero. AddToDB
        /// writes them with SqlNumber, so a part that parses as an integer goes into the SQL
        /// unquoted.
        /// </summary>
        public string DateOfBirth_Year
        {
            get { return (clsUtils.Null2Zero(_dateofbirth_year)); }
            set { _dateofbirth_year = value; }
        }
        public string DateOfBirth_Month
        {
            get { return (clsUtils.Null2Zero(_dateofbirth_month)); }
            set { _dateofbirth_month = value; }
        }
        public string DateOfBirth_Day
        {
            get { return (clsUtils.Null2Zero(_dateofbirth_day)); }
            set { _dateofbirth_day = value; }
        }
        public string MainAddress
        {
            get { return (clsUtils.Null2EmpryString(_mainaddress)); }
            set { _mainaddress = value; }
        }
        public string PictureURL
        {
            get { return (clsUtils.Null2EmpryString(_pictureurl)); }
            set { _pictureurl = value; }
        }
        public string PhoneHome
        {
            get { return (clsUtils.Null2EmpryString(_phonehome)); }
            set { _phonehome = value; }
        } 
        public string PhoneWork
        {
            get { return (clsUtils.Null2EmpryString(_phonework)); }
            set { _phonework = value; }
        }
        public string PhoneCellular
        {
            get { return (clsUtils.Null2EmpryString(_phonecell)); }
            set { _phonecell = value; }
        }
        public string IMSkype
        {
            get { return (clsUtils.Null2EmpryString(_imskype)); }
            set { _imskype = value; }
        }
        public string IMMsn
        {
            get { return (clsUtils.Null2EmpryString(_immsn)); }
            set { _immsn = value; }
        }

        /// <summary>
        /// When it is never set, this is DateTime.MinValue, which AddToDB writes as #0001-01-01#.
        /// </summary>
        public DateTime NewSince
        {
            get { return _newsince; }
            set { _newsince = value; }
        }
        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }
        public int SharedConnections
        {
            get { return _sharedconnections; }
            set { _sharedconnections = value; }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and concatenating null adds nothing, so the literal
        /// becomes ''.
        /// </summary>
        private static string SqlEscape(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        /// <summary>
        /// A value that parses as a whole number after trimming is written as a bare
        /// invariant-culture integer, e.g. " 07" gives 7. Anything else becomes a quoted, escaped
        /// literal, e.g. "abc" gives 'abc' and null gives ''.
        /// </summary>
        private static string SqlNumber(string s)
        {
            int n;
            if (s != null && int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                return n.ToString(CultureInfo.InvariantCulture);
            return "'" + SqlEscape(s) + "'";
        }

        /// <summary>
        /// Sets the column named fldname on the LinkedIn row with this Key. value is always written
        /// as a quoted text literal. fldname goes into the SQL as given, so it must be a real
        /// column name of Contacts. Returns false, logs the error and stores the helper's message
        /// only when the helper reports failure.
        /// </summary>
        public bool UpdateStringField(string fldname, string value)
        {
            string sSQL = "";
            sSQL = "UPDATE Contacts SET " + fldname + "='" + SqlEscape(value) + "'";
            sSQL += "WHERE Forum = 'LinkedIn' AND LinkedInID = '" + SqlEscape(Key) + "'";
            if (!sqlLib.ExecuteSQL(sSQL, Properties.Settings.Default.DBLocation))
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Exception saving: " + sqlLib.ErrorMsg, "LISaveCon2DB"));
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "AtLI Key: " + Key, "LISaveCon2DB"));
                _errormsg = sqlLib.ErrorMsg;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Inserts this contact unless a LinkedIn row with the same Key already exists. In that
        /// case it logs and returns true without changing the row, so true means the row is
        /// present, not that it was newly written. The six values passed after the database path
        /// fill the ? marks in this order: Name, Currently, Role, Company, Industry, Address.
        /// Currently and Company both receive Company. When the insert fails, it logs, stores the
        /// helper's message and returns false.
        /// </summary>
        public bool AddToDB()
        {
            string sSQL = "";
            _errormsg = "";

            sSQL = "SELECT * FROM Contacts WHERE Forum = 'LinkedIn' AND LinkedInID = '" + SqlEscape(Key) + "'";
            DataTable Dt = sqlLib.GetTableAsDS(sSQL, "SubContacts", Properties.Settings.Default.DBLocation).Tables[0];
            if (Dt.Rows.Count > 0)
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Already in Connections table: LinkedInID = '" + Key, "clsSubConnection"));
                return true;
            }
            //if the default field length are being change they also need to be change in the UpdateAllFields() and in the " clsUtils.Cut2Size" below

            sSQL = "INSERT INTO Contacts " +
                    " (Forum, " +
                    "LinkedInID, " +
                    "LinkedInCode , " +
                    "ContactLevel , " +
                    "Name , " +
                    "Email ," +
                    "Country ," +
                    "Area ," +
                    "City , " +
                    "Currently , " +
                    "Role, " +
                    "Company ," +
                    "Industry , " +
                    "MemberOfGroups, " +
                    "NumOfContacts ," +
                    "BirthdayYear , " +
                    "BirthdayMonth , " +
                    "BirthdayDay , " +
                    "Address , " +
                    "PhoneHome , " +
                    "PhoneWork , " +
                    "PhoneMobile , " +
                    "PictureURL , " +
                    "NewSince , " +
                    "NumOfSharedContacts) " +
                    " Values ('LinkedIn','" +
                    SqlEscape(Key) + "','" +
                    SqlEscape(Id) + "'," +
                    Level + ",?,'" +
                    SqlEscape(Email) + "','" +
                    Country.Replace("'", "''") + "','" +
                    Area.Replace("'", "''") + "','" +

                    City.Replace("'", "''") + "',?,?,?,?,'" +
                    SqlEscape(MemberOfGroups) + "'," +
                    NumOfContacts + "," +
                    SqlNumber(DateOfBirth_Year) + "," +
                    SqlNumber(DateOfBirth_Month) + "," +
                    SqlNumber(DateOfBirth_Day) + ",?,'" +
                    SqlEscape(PhoneHome) + "','" +
                    SqlEscape(PhoneWork) + "','" +
                    SqlEscape(PhoneCellular) + "','" +
                    SqlEscape(PictureURL) +
                   "',#" +
                    NewSince.ToString("yyyy-MM-dd") + "#," +
                    SharedConnections + 
                    ")";

            // The text cut to its column size fills the ? marks, in their order, as parameters, so
            // the cut cannot split an escaped quote; every other text value above is quote-escaped.
            // Numbers go in unquoted, and NewSince is written as an Access #yyyy-MM-dd# date
            // literal, e.g. #2020-03-05#.
            if (!sqlLib.ExecuteSQL(sSQL, Properties.Settings.Default.DBLocation,
                    clsUtils.Cut2Size(PrivateName + " " + FamilyName, 149),
                    clsUtils.Cut2Size(Company, 149),
                    clsUtils.Cut2Size(Roll, 99),
                    clsUtils.Cut2Size(Company, 149),
                    clsUtils.Cut2Size(Industry, 149),
                    clsUtils.Cut2Size(MainAddress, 249)))
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Exception saving: " + sqlLib.ErrorMsg, "LI Insert"));
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "AtLI Key: " + Key, "LI Insert"));
                _errormsg = sqlLib.ErrorMsg;
                return false;
            }
            return true;
        }//AddToDB
        /// <summary>
        /// Overwrites every column except Forum on the LinkedIn row whose LinkedInID equals Key. It
        /// writes Key back into LinkedInID, so this method cannot change the key. Returns false
        /// with a log entry and an empty ErrorMsg when no row matched, and false with ErrorMsg set
        /// when an exception is thrown.
        /// </summary>
        public bool UpdateAllFields()
        {
            string sSQL = "";
            _errormsg = "";
            //if the default field length are being change they also need to be change in the AddToDB() above and in the " clsUtils.Cut2Size" below

            

            sSQL = "UPDATE Contacts SET " + 
                    " LinkedInID = @LinkedInID, " +
                    "LinkedInCode = @LinkedInCode, " +
                    "ContactLevel = @ContactLevel, " +
                    "Name = @Name, " +
                    "Email = @Email, " +
                    "Country = @Country," +
                    "Area = @Area ," +
                    "City = @City, " +
                    "Currently = @Currently , " +
                    "Role = @Role , " +
                    "Company = @Company ," +
                    "Industry = @Industry , " +
                    "MemberOfGroups = @MemberOfGroups , " +
                    "NumOfContacts = @NumOfContacts , " +
                    "BirthdayYear = @BirthdayYear , " +
                    "BirthdayMonth = @BirthdayMonth , " +
                    "BirthdayDay = @BirthdayDay , " +
                    "Address = @Address , " +
                    "PhoneHome = @PhoneHome , " +
                    "PhoneWork = @PhoneWork , " +
                    "PhoneMobile = @PhoneMobile , " +
                    "PictureURL = @PictureURL , " +
                    "NewSince = @NewSince , " +
                    "NumOfSharedContacts = @NumOfSharedContacts " +
                    "WHERE Forum = 'LinkedIn' AND LinkedInID = '" + SqlEscape(Key) + "'";

            
            // The connection comes from clsGlobals.ConnectionString, not from the DBLocation
            // setting the other writes use. Both must point at the same database for this update
            // to find rows that AddToDB inserted.
            OleDbConnection myAccessConn = new OleDbConnection(clsGlobals.ConnectionString);
            try
            {
                // OleDb binds parameters by position, not by name, so the AddWithValue calls must
                // stay in the same order as the @ names in the SET list. The key in the WHERE
                // clause is a literal and takes no parameter.
                OleDbCommand myAccessCommand = new OleDbCommand(sSQL);
                myAccessCommand.Parameters.AddWithValue("@LinkedInID", Key);
                myAccessCommand.Parameters.AddWithValue("@LinkedInCode", Id);
                myAccessCommand.Parameters.AddWithValue("@ContactLevel", Level);
                myAccessCommand.Parameters.AddWithValue("@Name",clsUtils.Cut2Size((PrivateName + " " + FamilyName),149));
                myAccessCommand.Parameters.AddWithValue("@Email",Email);
                myAccessCommand.Parameters.AddWithValue("@Country",Country);
                myAccessCommand.Parameters.AddWithValue("@Area",Area);
                myAccessCommand.Parameters.AddWithValue("@City",City);
                myAccessCommand.Parameters.AddWithValue("@Currently", clsUtils.Cut2Size(Company,149));
                myAccessCommand.Parameters.AddWithValue("@Role", clsUtils.Cut2Size(Roll,99));
                myAccessCommand.Parameters.AddWithValue("@Company", clsUtils.Cut2Size(Company,149));
                myAccessCommand.Parameters.AddWithValue("@Industry", clsUtils.Cut2Size(Industry,149));
                myAccessCommand.Parameters.AddWithValue("@MemberOfGroups", MemberOfGroups);
                myAccessCommand.Parameters.AddWithValue("@NumOfContacts", NumOfContacts );
                // The birth parts are bound as the strings the getters return. AddToDB instead
                // runs them through SqlNumber and writes integer-looking values unquoted.
                myAccessCommand.Parameters.AddWithValue("@BirthdayYear",DateOfBirth_Year);
                myAccessCommand.Parameters.AddWithValue("@BirthdayMonth",DateOfBirth_Month);
                myAccessCommand.Parameters.AddWithValue("@BirthdayDay",DateOfBirth_Day );
                myAccessCommand.Parameters.AddWithValue("@Address", clsUtils.Cut2Size(MainAddress,249));
                myAccessCommand.Parameters.AddWithValue("@PhoneHome",PhoneHome);
                myAccessCommand.Parameters.AddWithValue("@PhoneWork",PhoneWork );
                myAccessCommand.Parameters.AddWithValue("@PhoneMobile",PhoneCellular );
                myAccessCommand.Parameters.AddWithValue("@PictureURL",PictureURL );
                // NewSince is bound as a DateTime parameter, not as the #yyyy-MM-dd# literal that
                // AddToDB writes.
                myAccessCommand.Parameters.AddWithValue("@NewSince",NewSince );
                myAccessCommand.Parameters.AddWithValue("@NumOfSharedContacts",SharedConnections );
                myAccessCommand.Connection = myAccessConn;
                myAccessConn.Open();
                // The connection is opened only for this command and is closed right after it, or
                // in the catch below when an exception is thrown.
                int Count = myAccessCommand.ExecuteNonQuery();
                myAccessCommand.Connection.Close();
                // A count of 0 means no LinkedIn row has this Key, e.g. when AddToDB was never
                // called for this contact.
                if (Count <= 0)//file was succesful but 0 recodes were updated
                {
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Contact not Updated LI Key does not exist: " + Key, "LI Update"));
                    return false;
                }
            }
            catch (Exception ex)
            {
                // This also runs when Open itself threw; closing a connection that never opened
                // does nothing.
                myAccessConn.Close();
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Exception updating: " + ex.Message, "LI Update"));
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "At LI Key: " + Key, "LI Update"));
                _errormsg = ex.Message;
                return false;
            }

            return true;
        }//UpdateAllFields()
    }//class
}//namespace
