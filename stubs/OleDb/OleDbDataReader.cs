// Stand-in for the Jet OLE DB provider's data reader (see OleDbConnection.cs).
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader
    {
        private readonly SqliteDataReader _reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public int FieldCount
        {
            get { return _reader.FieldCount; }
        }

        public object this[string name]
        {
            get { return _reader[name]; }
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public object GetValue(int i)
        {
            return _reader.GetValue(i);
        }

        public string GetName(int i)
        {
            return _reader.GetName(i);
        }

        public Type GetFieldType(int i)
        {
            return _reader.GetFieldType(i);
        }

        public void Close()
        {
            _reader.Close();
        }
    }
}
