using System;
using System.Data;
using System.Data.OleDb;

namespace licm
{
    /// <summary>
    /// Runs SQL on the LICM DB file given by its path. A failure is kept in ErrorMsg and logged.
    /// </summary>
    public class clsSQL
    {
        private string _errormsg = "";
        public string ErrorMsg { get { return _errormsg; } }

        private static string ConnectionFor(string dbLocation)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbLocation;
        }

        /// <summary>
        /// The values, when given, fill the ? marks of the SQL in their order.
        /// </summary>
        public bool ExecuteSQL(string sql, string dbLocation, params object[] values)
        {
            _errormsg = "";
            OleDbConnection myCon = new OleDbConnection(ConnectionFor(dbLocation));
            try
            {
                OleDbCommand myCommand = new OleDbCommand(sql);
                foreach (object value in values)
                    myCommand.Parameters.AddWithValue("", value);
                myCommand.Connection = myCon;
                myCon.Open();
                myCommand.ExecuteNonQuery();
                myCon.Close();
            }
            catch (Exception ex)
            {
                myCon.Close();
                _errormsg = ex.Message;
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "SQL failed: " + ex.Message, "clsSQL"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// The set always holds the table tableName, empty when the query failed.
        /// </summary>
        public DataSet GetTableAsDS(string sql, string tableName, string dbLocation)
        {
            _errormsg = "";
            DataSet ds = new DataSet();
            ds.Tables.Add(tableName);
            try
            {
                OleDbDataAdapter myAdapter = new OleDbDataAdapter(sql, ConnectionFor(dbLocation));
                myAdapter.Fill(ds, tableName);
            }
            catch (Exception ex)
            {
                _errormsg = ex.Message;
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now, "SQL failed: " + ex.Message, "clsSQL"));
            }
            return ds;
        }
    }
}
