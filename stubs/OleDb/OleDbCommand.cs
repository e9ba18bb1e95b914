// Stand-in for the Jet OLE DB provider's command (see OleDbConnection.cs).
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand
    {
        private readonly SqliteCommand _command;

        public OleDbCommand(string commandText)
        {
            // The real OleDbCommand passes its text on unchanged, but this stub first rewrites
            // #yyyy-MM-dd# date literals as quoted strings.
            _command = new SqliteCommand(OleDbConnection.JetToSqlite(commandText));
            Parameters = new OleDbParameterCollection(_command);
        }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            _command.Connection = Connection.Sqlite;
            return _command.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            _command.Connection = Connection.Sqlite;
            return new OleDbDataReader(_command.ExecuteReader());
        }
    }

    public sealed class OleDbParameterCollection
    {
        private readonly SqliteCommand _command;

        internal OleDbParameterCollection(SqliteCommand command)
        {
            _command = command;
        }

        public void AddWithValue(string parameterName, object value)
        {
            _command.Parameters.AddWithValue(parameterName, value);
        }
    }
}
