// Stand-in for SQL Server Compact 4.0's SqlCeDataReader: reads the rows of a Mono.Data.Sqlite
// reader; closing it closes the connection when the command asked for CloseConnection.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader
    {
        private readonly SqliteDataReader _inner;

        internal SqlCeDataReader(SqliteDataReader inner)
        {
            this._inner = inner;
        }

        public object this[string name]
        {
            get { return this._inner[name]; }
        }

        public bool Read()
        {
            return this._inner.Read();
        }

        public void Close()
        {
            this._inner.Close();
        }
    }
}
