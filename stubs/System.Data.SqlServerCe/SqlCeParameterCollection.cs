// Stand-in for SQL Server Compact 4.0's SqlCeParameterCollection: the parameters of one
// SqlCeCommand, in order.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> _items = new List<SqlCeParameter>();

        public override int Count
        {
            get { return this._items.Count; }
        }

        public override object SyncRoot
        {
            get { return ((ICollection)this._items).SyncRoot; }
        }

        public override int Add(object value)
        {
            this._items.Add((SqlCeParameter)value);
            return this._items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                this.Add(value);
            }
        }

        public override void Clear()
        {
            this._items.Clear();
        }

        public override bool Contains(object value)
        {
            return this._items.Contains(value as SqlCeParameter);
        }

        public override bool Contains(string value)
        {
            return this.IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)this._items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return this._items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return this._items.IndexOf(value as SqlCeParameter);
        }

        public override int IndexOf(string parameterName)
        {
            return this._items.FindIndex(p => p.ParameterName == parameterName);
        }

        public override void Insert(int index, object value)
        {
            this._items.Insert(index, (SqlCeParameter)value);
        }

        public override void Remove(object value)
        {
            this._items.Remove(value as SqlCeParameter);
        }

        public override void RemoveAt(int index)
        {
            this._items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            this._items.RemoveAt(this.IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return this._items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return this._items[this.IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            this._items[index] = (SqlCeParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            this._items[this.IndexOf(parameterName)] = (SqlCeParameter)value;
        }
    }
}
