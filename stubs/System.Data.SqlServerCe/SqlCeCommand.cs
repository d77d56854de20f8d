// Stand-in for SQL Server Compact 4.0's SqlCeCommand: each run copies the text and the parameters
// into a Mono.Data.Sqlite command on the connection's SQLite database.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqlCeParameterCollection _parameters = new SqlCeParameterCollection();
        private SqlCeConnection _connection;
        private CommandType _commandType = CommandType.Text;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            this.CommandText = commandText;
            this._connection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType
        {
            get { return this._commandType; }
            set { this._commandType = value; }
        }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public new SqlCeConnection Connection
        {
            get { return this._connection; }
            set { this._connection = value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return this._parameters; }
        }

        protected override DbConnection DbConnection
        {
            get { return this._connection; }
            set { this._connection = (SqlCeConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return this._parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = this.ToSqlite())
            {
                return command.ExecuteNonQuery();
            }
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand command = this.ToSqlite())
            {
                return command.ExecuteScalar();
            }
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new SqlCeDataReader(this.ToSqlite().ExecuteReader(behavior));
        }

        /// <summary>
        /// Here DbCommand.ExecuteReader gets the SQLite reader itself, where SQL Server Compact
        /// returns a SqlCeDataReader.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return this.ToSqlite().ExecuteReader(behavior);
        }

        /// <summary>
        /// Only the text, the connection and each parameter's name and value reach SQLite.
        /// CommandType, Transaction, and each parameter's DbType and Size are dropped, though SQL
        /// Server Compact's class uses them.
        /// </summary>
        private SqliteCommand ToSqlite()
        {
            SqliteCommand command = new SqliteCommand(this.CommandText, this._connection.Inner);
            foreach (SqlCeParameter parameter in this._parameters)
            {
                command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value));
            }
            return command;
        }
    }
}
