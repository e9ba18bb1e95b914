/*
 * Builds a new database file from the schema script, points the program's shared static settings
 * at it, and reads tables back through clsSQL; parallel tests are disabled because they would
 * share these settings.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace licm.Tests
{
    /// <summary>
    /// A new LICM DB made from src/LICMDB.sql, set as the program's DB the way Select DB sets it.
    /// </summary>
    public static class TestDB
    {
        public static string Create()
        {
            // A fresh GUID in the name gives every call its own file, so tests never reuse data.
            string path = Path.Combine(Path.GetTempPath(), "licm-test-" + Guid.NewGuid().ToString("N") + ".mdb");
            SqliteConnection.CreateFile(path);
            using (SqliteConnection con = new SqliteConnection("Data Source=" + path))
            {
                con.Open();
                // The script is read from the test output folder and run as one command.
                using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LICMDB.sql")), con))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            Properties.Settings.Default.DBLocation = path;
            clsGlobals.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path;
            clsGlobals.liConnections.Clear();
            return path;
        }

        public static System.Data.DataTable Query(string sql)
        {
            // Reads whichever DB the last Create call set, returning the single table named "T".
            return new clsSQL().GetTableAsDS(sql, "T", Properties.Settings.Default.DBLocation).Tables[0];
        }
    }
}
