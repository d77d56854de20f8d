// Stand-in for SQL Server Compact 4.0's SqlCeParameter: a name and a value that SqlCeCommand hands
// on to SQLite; SourceColumn and SourceVersion let SqlCeDataAdapter fill it from a row.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        private ParameterDirection _direction = ParameterDirection.Input;
        private DataRowVersion _sourceVersion = DataRowVersion.Current;

        public SqlCeParameter()
        {
        }

        public SqlCeParameter(string parameterName, object value)
        {
            this.ParameterName = parameterName;
            this.Value = value;
        }

        public override DbType DbType { get; set; }

        public override ParameterDirection Direction
        {
            get { return this._direction; }
            set { this._direction = value; }
        }

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion
        {
            get { return this._sourceVersion; }
            set { this._sourceVersion = value; }
        }

        public override object Value { get; set; }

        public override void ResetDbType()
        {
        }
    }
}
