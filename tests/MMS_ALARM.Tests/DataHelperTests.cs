/*
 * Runs DataHelper's query, reader, fill and update calls against one tblBoard row. It checks the
 * results, and that after each call other than a reader the connection is closed again.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using Xunit;

namespace MMS_ALARM.Tests
{
    /// <summary>
    /// DataHelper on a new copy of AlarmDatabase.sdf.
    /// </summary>
    public class DataHelperTests
    {
        private readonly DataHelper _helper;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from its own copy
        /// holding SEQ '1' with BOARDID '01001'.
        /// </summary>
        public DataHelperTests()
        {
            // The copy and |DataDirectory| are set before the helper is made and the row inserted,
            // so both use this test's file.
            TestFiles.UseNewDatabase();
            this._helper = new DataHelper();
            this._helper.ExecuteNonQuery("INSERT INTO tblBoard (SEQ, BOARDID) VALUES ('1', '01001')");
        }

        [Fact]
        public void ExecuteNonQueryAndScalar_SendParameters_WithNullAsSqlNull()
        {
            this._helper.ExecuteNonQuery("CREATE TABLE tblMemo (SEQ INT, MEMO NVARCHAR(20))");

            // A null value is expected to be stored as SQL NULL, which the count of IS NULL rows
            // then shows.
            Assert.Equal(1, this._helper.ExecuteNonQuery("INSERT INTO tblMemo VALUES (@SEQ, @MEMO)", new SqlCeParameter("@SEQ", 1), new SqlCeParameter("@MEMO", null)));
            Assert.Equal(1L, Convert.ToInt64(this._helper.ExecuteScalar("SELECT COUNT(*) FROM tblMemo WHERE MEMO IS NULL")));
            Assert.Equal(ConnectionState.Closed, this._helper.ActiveConnection.State);
        }

        [Fact]
        public void ExecuteReader_ReadsRows_AndClosingItClosesTheConnection()
        {
            SqlCeDataReader reader = this._helper.ExecuteReader("SELECT BOARDID FROM tblBoard WHERE SEQ = @SEQ", new SqlCeParameter("@SEQ", "1"));

            Assert.True(reader.Read());
            Assert.Equal("01001", reader["BOARDID"]);
            // The connection stays open while the reader is read and closes only with the reader.
            Assert.Equal(ConnectionState.Open, this._helper.ActiveConnection.State);
            reader.Close();
            Assert.Equal(ConnectionState.Closed, this._helper.ActiveConnection.State);
        }

        [Fact]
        public void GetDataTableAndFill_NameTheirTables_AndFillRefusesAnEmptyName()
        {
            Assert.Equal("BOARD", this._helper.GetDataTable("SELECT * FROM tblBoard", "BOARD").TableName);
            DataSet ds = this._helper.Fill("SELECT * FROM tblBoard", null, new[] { "BOARD" });
            Assert.Equal("01001", ds.Tables["BOARD"].Rows[0]["BOARDID"]);
            Assert.Equal("Table", this._helper.GetDataSet("SELECT * FROM tblBoard").Tables[0].TableName);
            Assert.Throws<ArgumentException>(() => this._helper.Fill("SELECT * FROM tblBoard", null, new[] { "" }));
            this._helper.ExecuteNonQuery("INSERT INTO tblBoard (SEQ, BOARDID) VALUES ('2', '02001')");
            // With both paging numbers set to 1 over the two rows sorted by SEQ, the page is
            // expected to hold only the second row, '2'.
            DataTable page = this._helper.Fill("SELECT * FROM tblBoard ORDER BY SEQ", CommandType.Text, 1, 1, null).Tables[0];
            Assert.Equal("2", page.Rows.Cast<DataRow>().Single()["SEQ"]);
        }

        [Fact]
        public void Update_InsertsTheAddedRows_ThroughTheAdaptersInsertCommand()
        {
            DataTable dt = this._helper.GetDataTable("SELECT * FROM tblBoard");
            dt.Rows.Add("2", "02001");
            dt.Rows.Add("3", "02001");
            SqlCeDataAdapter adapter = new SqlCeDataAdapter();
            // The command has no connection of its own, so Update is expected to supply one. Only
            // the two added rows are inserted, not the unchanged row '1'.
            adapter.InsertCommand = new SqlCeCommand("INSERT INTO tblBoard (SEQ, BOARDID) VALUES (@SEQ, @BOARDID)", null);
            adapter.InsertCommand.Parameters.Add(new SqlCeParameter { ParameterName = "@SEQ", SourceColumn = "SEQ" });
            adapter.InsertCommand.Parameters.Add(new SqlCeParameter { ParameterName = "@BOARDID", SourceColumn = "BOARDID" });

            Assert.Equal(2, this._helper.Update(adapter, dt));
            Assert.Equal(2L, Convert.ToInt64(this._helper.ExecuteScalar("SELECT COUNT(*) FROM tblBoard WHERE BOARDID = '02001'")));
        }
    }
}
