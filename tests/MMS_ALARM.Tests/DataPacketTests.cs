/*
 * Checks DataPacket, a list of keyed DataPacketProperty items: its round trip through a DataRow,
 * the refusal of duplicate keys, lookups by key, building from tables and data sets, and
 * conversion to SqlCeParameter arrays. An empty packet or table is expected to give null rather
 * than an empty result.
 */
using System;
using System.Collections;
using System.Data;
using Xunit;

namespace MMS_ALARM.Tests
{
    public class DataPacketTests
    {
        private static DataPacket Packet()
        {
            DataPacket dp = new DataPacket();
            dp.Add("SEQ", 101);
            dp.Add("BOARDID", "01001");
            return dp;
        }

        [Fact]
        public void Packet_GoesToADataRowAndBack()
        {
            DataRow row = Packet().ToDataRow();
            DataPacket back = DataPacket.FromDataRow(row);

            // The column type follows the value, so the int 101 makes an int column, not a string
            // one.
            Assert.Equal(typeof(int), row.Table.Columns["SEQ"].DataType);
            Assert.Equal(new object[] { "SEQ", 101, "BOARDID", "01001" }, new[] { back.GetKey(0), back["SEQ"].Value, back.GetKey(1), back["BOARDID"].Value });
            Assert.Null(new DataPacket().ToDataRow());
            DataPacket withNull = Packet();
            withNull.Add("MEMO", (object)null);
            Assert.Equal(DBNull.Value, withNull.ToDataRow()["MEMO"]);
        }

        [Fact]
        public void DuplicateKeys_AreRefusedByAddAndTheListIndexer_ButAPropertyMayGoBackToItsOwnIndex()
        {
            DataPacket dp = Packet();
            IList list = dp;

            Assert.Throws<ArgumentException>(() => dp.Add("SEQ", 102));
            // A different index may not take an existing key. list[0] already holds SEQ, so
            // replacing it on the next line is allowed.
            Assert.Throws<ArgumentException>(() => list[1] = new DataPacketProperty("SEQ", typeof(int), 102));
            list[0] = new DataPacketProperty("SEQ", typeof(int), 102);
            Assert.Equal(102, dp["SEQ"].Value);
            // The indexer by key only replaces: setting a key that is not in the packet throws
            // instead of adding it.
            Assert.Throws<ArgumentException>(() => dp["NONE"] = new DataPacketProperty("NONE", typeof(int)));
        }

        [Fact]
        public void Find_IsCaseSensitive_GivesNullForAMissingKey_AndThrowsForNull()
        {
            DataPacket dp = Packet();

            Assert.Equal("01001", dp.Find("BOARDID").Value);
            Assert.Null(dp.Find("boardid"));
            Assert.Throws<ArgumentNullException>(() => dp.Find(null));
        }

        [Fact]
        public void FromDataTableAndFromDataSet_GiveNullForNoRows()
        {
            DataTable empty = new DataTable();
            empty.Columns.Add("SEQ");
            DataTable full = empty.Clone();
            full.Rows.Add("1");
            DataSet ds = new DataSet();
            ds.Tables.Add(full);
            ds.Tables.Add(empty);

            Assert.Null(DataPacket.FromDataTable(empty));
            // There is one array per table, in table order; the empty second table gives null, not
            // an empty array.
            DataPacket[][] packets = DataPacket.FromDataSet(ds);
            Assert.Equal("1", packets[0][0]["SEQ"].Value);
            Assert.Null(packets[1]);
        }

        [Fact]
        public void ToSqlCeParameters_NamesEachKeyWithAnAtSign_OrBare_AndGivesNullForAnEmptyPacket()
        {
            Assert.Equal(new[] { "@SEQ", "@BOARDID" }, Array.ConvertAll(Packet().ToSqlCeParameters(), p => p.ParameterName));
            Assert.Equal(new[] { "SEQ", "BOARDID" }, Array.ConvertAll(Packet().ToSqlCeParameters(false), p => p.ParameterName));
            Assert.Equal(101, Packet().ToSqlCeParameters()[0].Value);
            Assert.Null(new DataPacket().ToSqlCeParameters());
        }

        [Fact]
        public void Copy_SharesTheProperties()
        {
            DataPacket dp = Packet();
            DataPacket copy = dp.Copy();

            // Copy makes a new packet over the same property objects, so a value set through the
            // copy shows in the original.
            copy["SEQ"].Value = 999;
            Assert.Equal(999, dp["SEQ"].Value);
        }
    }
}
