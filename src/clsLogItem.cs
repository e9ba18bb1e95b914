/*
 * Holds one log entry as a plain mutable record: a timestamp, a message and a source label, all
 * set by the constructor and each replaceable later through its property. No validation is done,
 * so null strings are kept as given.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace licm
{
    public class clsLogItem
    {
        private DateTime _LogDate;
        private string _Msg;
        private string _Source;

        public clsLogItem(DateTime logDate, string msg, string source)
        {
            _LogDate = logDate;
            _Msg = msg;
            _Source = source;
        }

        public DateTime LogDate
        {
            get { return _LogDate; }
            set { _LogDate = value; }
        }

        public string Message
        {
            get { return _Msg; }
            set { _Msg = value; }
        }

        public string Source
        {
            get { return _Source; }
            set { _Source = value; }
        }
    }
}
