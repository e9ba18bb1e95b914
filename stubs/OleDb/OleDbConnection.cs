// Stand-in for the Jet OLE DB provider, which Mono does not have (see README): the calls that
// LICM makes, handed on to SQLite (Mono.Data.Sqlite) on the file named by "Data Source=".
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object file;
            builder.TryGetValue("Data Source", out file);
            // Like Jet, a missing file is an error rather than a new, empty database.
            Sqlite = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        /// <summary>
        /// The one Jet-only syntax LICM writes: a #yyyy-MM-dd# date literal becomes a string.
        /// </summary>
        internal static string JetToSqlite(string sql)
        {
            return Regex.Replace(sql, @"#(\d{4}-\d{2}-\d{2})#", "'$1'");
        }
    }
}
