/*
 * Holds one record as an ordered list of key, type and value entries, and converts it to and from
 * ADO.NET rows and SQL Server Compact parameters. All entries live in one ArrayList; the typed Add
 * overloads and the IList indexer setter refuse a second entry with an existing key, while
 * Add(object), Insert and Copy put items straight into the list. FromDataRow, FromDataTable and
 * FromDataSet build packets column by column, ToDataRow rebuilds a one-row table from the entries,
 * and ToSqlCeParameters turns each entry into a named parameter in list order. Key lookups scan
 * the list from the front, so their cost grows with the entry count.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;

[Serializable]
public class DataPacket : IList, ICollection, IEnumerable
{
    /// <summary>
    /// Items are expected to be DataPacketProperty instances: key lookups and conversions cast each
    /// item and throw InvalidCastException for anything else.
    /// </summary>
    private ArrayList _row;

    public DataPacket()
    {
        this._row = new ArrayList();
    }

    public bool IsReadOnly
    {
        get { return false; }
    }

    object IList.this[int index]
    {
        get
        {
            return this._row[index];
        }
        // Replacing an entry may keep its own key but not take another entry's key; with keys [A,
        // B], setting index 0 to a property keyed B throws, while one keyed A succeeds.
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("DataPacketProperty", "값이 null일 수는 없습니다.");
            }
            DataPacketProperty property = value as DataPacketProperty;
            if (property == null)
            {
                throw new ArgumentException("DataPacketProperty 개체가 아닙니다.", "DataPacketProperty");
            }
            for (int i = 0; i < this._row.Count; i++)
            {
                if (i != index && ((DataPacketProperty)this._row[i]).Key == property.Key)
                {
                    throw new ArgumentException("DataPacketProperty key가 중복되었습니다.", "DataPacketProperty key");
                }
            }
            this._row[index] = property;
        }
    }

    public DataPacketProperty this[string key]
    {
        get
        {
            return this.Find(key);
        }
        // Only updates the Value of an existing entry and never adds one, so an unknown key throws
        // rather than growing the packet.
        set
        {
            DataPacketProperty property = this.Find(key);
            if (property == null)
            {
                throw new ArgumentException("키에 해당하는 값이 없습니다.", "key");
            }
            property.Value = value;
        }
    }

    public void RemoveAt(int index)
    {
        this._row.RemoveAt(index);
    }

    public void Insert(int index, object dataPacketProperty)
    {
        this._row.Insert(index, dataPacketProperty);
    }

    public void Remove(object dataPacketProperty)
    {
        this._row.Remove(dataPacketProperty);
    }

    public bool Contains(object dataPacketProperty)
    {
        return this._row.Contains(dataPacketProperty);
    }

    public void Clear()
    {
        this._row.Clear();
    }

    public int IndexOf(object dataPacketProperty)
    {
        return this._row.IndexOf(dataPacketProperty);
    }

    /// <summary>
    /// Keys are compared with ==, so "Seq" and "SEQ" count as different keys and may both be added.
    /// </summary>
    public int Add(string key, Type type, object value)
    {
        if (this.ContainsPropertyKey(key))
        {
            throw new ArgumentException("데이터 패킷에 키가 이미 존재합니다.", "key");
        }
        DataPacketProperty property = new DataPacketProperty(key, type, value);
        return this._row.Add(property);
    }

    public int Add(string key, Type type)
    {
        return this.Add(key, type, null);
    }

    /// <summary>
    /// The entry type comes from the runtime type of the value; a null value stores a null type,
    /// which ToDataRow later maps to an object column.
    /// </summary>
    public int Add(string key, object value)
    {
        if (value != null)
        {
            return this.Add(key, value.GetType(), value);
        }
        return this.Add(key, null, null);
    }

    public int Add(object dataPacketProperty)
    {
        return this._row.Add(dataPacketProperty);
    }

    public bool IsFixedSize
    {
        get { return this._row.IsFixedSize; }
    }

    public bool IsSynchronized
    {
        get { return this._row.IsSynchronized; }
    }

    public int Count
    {
        get { return this._row.Count; }
    }

    public void CopyTo(Array array, int index)
    {
        this._row.CopyTo(array, index);
    }

    public object SyncRoot
    {
        get { return this._row.SyncRoot; }
    }

    public IEnumerator GetEnumerator()
    {
        return this._row.GetEnumerator();
    }

    /// <summary>
    /// Stops at the first matching key; unlike Find it accepts a null key and simply reports
    /// whether any entry has a null Key.
    /// </summary>
    public bool ContainsPropertyKey(string key)
    {
        bool found = false;
        for (int i = 0; i < this._row.Count && !found; i++)
        {
            DataPacketProperty property = (DataPacketProperty)this._row[i];
            found = property.Key == key;
        }
        return found;
    }

    /// <summary>
    /// Returns null when no entry matches, which makes the string indexer getter return null for
    /// unknown keys instead of throwing.
    /// </summary>
    public DataPacketProperty Find(string key)
    {
        if (key == null)
        {
            throw new ArgumentNullException("key", "키가 null일 수는 없습니다.");
        }
        DataPacketProperty property = null;
        for (int i = 0; i < this._row.Count; i++)
        {
            property = (DataPacketProperty)this._row[i];
            if (property.Key == key)
            {
                break;
            }
            property = null;
        }
        return property;
    }

    public string GetKey(int index)
    {
        DataPacketProperty property = (DataPacketProperty)this._row[index];
        return property.Key;
    }

    public static DataPacket FromDataRow(DataRow dataRow)
    {
        DataPacket packet = new DataPacket();
        for (int i = 0; i < dataRow.Table.Columns.Count; i++)
        {
            // Null characters are stripped from column names, so columns named "A" and "A\0" both
            // become key "A" and the second Add throws ArgumentException.
            packet.Add(dataRow.Table.Columns[i].ColumnName.Replace("\0", ""), dataRow.Table.Columns[i].DataType, dataRow[i]);
        }
        return packet;
    }

    public static DataPacket[] FromDataTable(DataTable dataTable)
    {
        if (dataTable == null)
        {
            throw new ArgumentNullException("DataTable", "데이터 테이블 객체가 null 입니다.");
        }
        // An empty table gives null rather than an empty array, so callers must check for null
        // before reading Length.
        if (dataTable.Rows.Count < 1)
        {
            return null;
        }
        DataPacket[] packets = new DataPacket[dataTable.Rows.Count];
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            packets[i] = FromDataRow(dataTable.Rows[i]);
        }
        return packets;
    }

    public static DataPacket[][] FromDataSet(DataSet dataSet)
    {
        if (dataSet == null)
        {
            throw new ArgumentNullException("DataSet", "데이터셋 객체가 null 입니다.");
        }
        if (dataSet.Tables.Count < 1)
        {
            return null;
        }
        DataPacket[][] packets = new DataPacket[dataSet.Tables.Count][];
        for (int i = 0; i < dataSet.Tables.Count; i++)
        {
            // Tables without rows leave their slot null, so the outer array keeps one slot per
            // table while some slots hold no array.
            if (dataSet.Tables[i].Rows.Count >= 1)
            {
                packets[i] = new DataPacket[dataSet.Tables[i].Rows.Count];
                for (int j = 0; j < dataSet.Tables[i].Rows.Count; j++)
                {
                    packets[i][j] = FromDataRow(dataSet.Tables[i].Rows[j]);
                }
            }
        }
        return packets;
    }

    public DataRow ToDataRow()
    {
        if (this._row == null)
        {
            throw new ArgumentNullException("DataPacket", "DataPacket이 null입니다.");
        }
        if (this._row.Count < 1)
        {
            return null;
        }
        // Each call builds a fresh DataTable; the returned row comes from NewRow and is never
        // added to Rows, so it stays detached and belongs to a table only it refers to.
        DataTable table = new DataTable();
        DataRow row = table.NewRow();
        IEnumerator enumerator = this._row.GetEnumerator();
        while (enumerator.MoveNext())
        {
            DataPacketProperty property = (DataPacketProperty)enumerator.Current;
            // Columns are added in list order, so the row's column order matches the packet's
            // entry order; a null Type falls back to object.
            table.Columns.Add(property.Key, property.Type ?? typeof(object));
            row[property.Key] = property.Value;
        }
        return row;
    }

    public static DataRow ToDataRow(DataPacket dataPacket)
    {
        if (dataPacket == null)
        {
            throw new ArgumentNullException("DataPacket", "DataPacket이 null입니다.");
        }
        if (dataPacket.Count < 1)
        {
            return null;
        }
        DataTable table = new DataTable();
        DataRow row = table.NewRow();
        IEnumerator enumerator = dataPacket.GetEnumerator();
        while (enumerator.MoveNext())
        {
            DataPacketProperty property = (DataPacketProperty)enumerator.Current;
            table.Columns.Add(property.Key, property.Type ?? typeof(object));
            row[property.Key] = property.Value;
        }
        return row;
    }

    public SqlCeParameter[] ToSqlCeParameters(bool useAtSign)
    {
        if (this._row.Count < 1)
        {
            return null;
        }
        SqlCeParameter[] parameters = new SqlCeParameter[this._row.Count];
        int index = 0;
        IEnumerator enumerator = this._row.GetEnumerator();
        while (enumerator.MoveNext())
        {
            DataPacketProperty property = (DataPacketProperty)enumerator.Current;
            string name = property.Key;
            if (useAtSign)
            {
                // With the default of true, key "SEQ" becomes parameter "@SEQ", matching an "@SEQ"
                // placeholder in the SQL text.
                name = "@" + property.Key;
            }
            parameters[index++] = new SqlCeParameter(name, property.Value);
        }
        return parameters;
    }

    public SqlCeParameter[] ToSqlCeParameters()
    {
        return this.ToSqlCeParameters(true);
    }

    /// <summary>
    /// The copy has its own list but holds the same DataPacketProperty instances, so changing an
    /// entry's Value through either packet shows in both.
    /// </summary>
    public DataPacket Copy()
    {
        DataPacket packet = new DataPacket();
        if (this._row.Count < 1)
        {
            return packet;
        }
        IEnumerator enumerator = this._row.GetEnumerator();
        while (enumerator.MoveNext())
        {
            packet.Add(enumerator.Current);
        }
        return packet;
    }
}
