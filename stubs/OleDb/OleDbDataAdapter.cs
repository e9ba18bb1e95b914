// Stand-in for the Jet OLE DB provider's data adapter (see OleDbConnection.cs).
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter
    {
        private readonly string _selectCommandText;
        private readonly string _connectionString;

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            _selectCommandText = selectCommandText;
            _connectionString = selectConnectionString;
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            OleDbConnection connection = new OleDbConnection(_connectionString);
            // This stub applies the same date-literal rewrite to the select text, which the real
            // adapter never does.
            SqliteCommand select = new SqliteCommand(OleDbConnection.JetToSqlite(_selectCommandText), connection.Sqlite);
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(select))
            {
                return adapter.Fill(dataSet, srcTable);
            }
        }
    }
}
