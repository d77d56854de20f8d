/*
 * Runs insert and select statements against tblBoard through a DataHelper, turning a DataPacket
 * into SQL Server Compact parameters for inserts and returning query results as a DataTable.
 */
using System.Text;
using System.Data;

namespace MMS_ALARM
{
    public class Alarm_DAL
    {
        private DataHelper dataHelper;
        public Alarm_DAL()
        {
            this.dataHelper = new DataHelper();
        }

        /// <summary>
        /// Returns the count that DataHelper.ExecuteNonQuery reports for the insert.
        /// </summary>
        internal int InsertAlarmData(DataPacket dp)
        {
            StringBuilder sbCreateSql = new StringBuilder(200);
            sbCreateSql.Append(" INSERT INTO tblBoard ");
            sbCreateSql.Append("       (SEQ,BOARDID) ");
            sbCreateSql.Append(" VALUES(@SEQ,@BOARDID) ");
            // The packet's keys must be SEQ and BOARDID, because ToSqlCeParameters() prefixes
            // each key with "@" to match the placeholders here.
            return this.dataHelper.ExecuteNonQuery(sbCreateSql.ToString(), dp.ToSqlCeParameters());
        }

        internal DataTable SelectAlarmData(string category)
        {
            StringBuilder sbGetSql = new StringBuilder(200);
            // The statement has no WHERE clause, so every row and column of tblBoard is returned
            // whatever category is passed.
            sbGetSql.Append("SELECT  tblBoard.* FROM tblBoard");
            return this.dataHelper.GetDataTable(sbGetSql.ToString());
        }
    }
}
