// Stand-in for SQL Server Compact 4.0's SqlCeConnection (Windows-native, not served): it opens
// the .sdf file named by "Data Source" as a SQLite database through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string _connectionString;
        private readonly SqliteConnection _inner = new SqliteConnection();

        public SqlCeConnection(string connectionString)
        {
            this._connectionString = connectionString;
        }

        internal SqliteConnection Inner
        {
            get { return this._inner; }
        }

        public override string ConnectionString
        {
            get { return this._connectionString; }
            set { this._connectionString = value; }
        }

        /// <summary>
        /// The file that "Data Source" names: |DataDirectory| is the AppDomain's "DataDirectory"
        /// value, else the application's base folder, and a backslash separates folders.
        /// </summary>
        public override string DataSource
        {
            get
            {
                foreach (string part in (this._connectionString ?? "").Split(';'))
                {
                    string[] pair = part.Split(new char[] { '=' }, 2);
                    if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    {
                        string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
                        return pair[1].Trim().Replace("|DataDirectory|", dir.TrimEnd('/', '\\') + "\\").Replace('\\', Path.DirectorySeparatorChar);
                    }
                }
                return "";
            }
        }

        public override string Database
        {
            get { return ""; }
        }

        public override string ServerVersion
        {
            get { return "4.0"; }
        }

        public override ConnectionState State
        {
            get { return this._inner.State; }
        }

        /// <summary>
        /// As SQL Server Compact does, fails when the database file does not exist.
        /// </summary>
        public override void Open()
        {
            string path = this.DataSource;
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The database file cannot be found.", path);
            }
            this._inner.ConnectionString = "Data Source=" + path;
            this._inner.Open();
        }

        public override void Close()
        {
            this._inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand(null, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this._inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
