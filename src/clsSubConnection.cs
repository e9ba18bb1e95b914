/*
 * Holds one link between a contact and one of its sub-contacts and saves it to the SubContacts
 * table. The insert is skipped when a row with the same pair of keys already exists. Every string
 * goes through SqlQuote before it is placed in a statement.
 */
using System;
using System.Data;

namespace licm
{
    public class clsSubConnection
    {

        private string _id;

        public clsSubConnection()
        {
        }
        private string _errormsg = "";
        public string ErrorMsg { get { return _errormsg; } }

        public string Id { get { return _id; } set { _id = value; } }

        private string _keyconnection;
        public string KeyConnection { get { return _keyconnection; } set { _keyconnection = value; } }

        private string _nameconnection;
        public string NameConnection { get { return _nameconnection; } set { _nameconnection = value; } }

        private string _keysubconnection;
        public string KeySubConnection { get { return _keysubconnection; } set { _keysubconnection = value; } }

        private string _namesubconnection;
        public string NameSubConnection { get { return _namesubconnection; } set { _namesubconnection = value; } }

        /// <summary>
        /// Doubles single quotes so a value cannot end the SQL string literal early, and turns null
        /// into an empty string; for example, O'Neil becomes 'O''Neil' in the statement.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true both when the pair is already stored and when the insert succeeds. On a
        /// failed insert it logs the error and the statement, sets ErrorMsg and returns false.
        /// ErrorMsg is cleared at the start of each call, and NameConnection is not written.
        /// </summary>
        public bool AddSubConnection2DB()
        {
            _errormsg = "";
            string sqlString;

            clsSQL sql = new clsSQL();

            sqlString = "SELECT * FROM SubContacts WHERE Forum = 'LinkedIn' AND LinkedInID = '" + SqlQuote(_keyconnection)
                     + "' AND SubLinkedInID = '" + SqlQuote(_keysubconnection) + "'";

            DataTable dt = sql.GetTableAsDS(sqlString, "SubContacts", Properties.Settings.Default.DBLocation).Tables[0];
            // The duplicate check matches only Forum and the two keys, so a new name or code for a
            // pair that is already stored is not saved.
            if (dt.Rows.Count > 0)
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, ("Already in SubConnections table: LinkedInID = '" + _keyconnection + "' AND SubLinkedInID = '" + _keysubconnection), "clsSubConnection"));
                return true;
            }

            sqlString = "INSERT INTO SubContacts  (Forum, LinkedInID, LinkedInCode, SubLinkedInID , Name )  "
                      + "Values ('LinkedIn','" + SqlQuote(_keyconnection) + "','" + SqlQuote(_id) + "','" + SqlQuote(_keysubconnection) + "','" + SqlQuote(_namesubconnection) + "')";

            if (!sql.ExecuteSQL(sqlString, Properties.Settings.Default.DBLocation))
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "Exception saving: " + sql.ErrorMsg, "clsSubConnection"));
                _errormsg = sql.ErrorMsg;
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "SQL String: " + sqlString, "clsSubConnection"));
                return false;
            }

            return true;
        }

    }
}
