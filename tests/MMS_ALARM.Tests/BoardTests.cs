/*
 * Checks that alarm rows written with CodeHelper.AddAlarmData come back from GetAlarmData. It also
 * checks that each Link_ helper writes one portal address per call to the console, filled from the
 * stored user, password and company code.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace MMS_ALARM.Tests
{
    public class BoardTests
    {
        [Fact]
        public void AddAlarmData_TwoRows_AreReadBackByGetAlarmData()
        {
            TestFiles.UseNewDatabase();

            foreach (string seq in new[] { "101", "102" })
            {
                DataPacket dp = new DataPacket();
                dp.Add("SEQ", seq);
                dp.Add("BOARDID", "01001");
                // On the new database copy, each AddAlarmData call is expected to report one row
                // written.
                Assert.Equal(1, CodeHelper.AddAlarmData(dp));
            }

            DataTable dt = CodeHelper.GetAlarmData("");
            // Sorting by SEQ with Select makes the check independent of the order in which the
            // rows come back.
            Assert.Equal(new[] { "101/01001", "102/01001" }, dt.Select("", "SEQ").Select(r => r["SEQ"] + "/" + r["BOARDID"]));
        }

        [Fact]
        public void Links_OpenPortalPages_WithTheUserOfConfig()
        {
            // A config.ini in a new folder keeps the user settings set below out of any other
            // test's file.
            CodeHelper.IniFileClass = new IniFile(Path.Combine(TestFiles.NewFolder(), "config.ini"));
            CodeHelper.UserID = "kim";
            CodeHelper.UserPW = "pw1";
            CodeHelper.CompCode = "C100";
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                CodeHelper.Link_Board("12", "0", "TBLQNA");
                CodeHelper.Link_Board("34", "5", "01001");
                CodeHelper.Link_Board("56", "7", "05002");
                // The same {0} is expected to take the company code in this address but the user
                // id in the next one, where {1} takes the password.
                CodeHelper.Link_Full("http://partner.alarm.example/main.aspx?comp={0}");
                CodeHelper.Link_Full("http://www.alarm.example/login.asp?id={0}&pw={1}");
                CodeHelper.Link_Notice("9", 400, 300);
            }
            finally
            {
                Console.SetOut(console);
            }

            // RemoveEmptyEntries drops the empty piece after the last line break.
            Assert.Equal(new[]
            {
                "http://www.alarm.example/admin/login_chk.asp?txtID=kim&txtPass=pw1&redirectUrl=/admin/qna/qna.view.asp?q_idx=12&pageNo=1",
                "http://mms.alarm.example/APPS/comm/aspx/BOARD_VIEW.aspx?SEQ=34&REPLYSEQ=5&BOARDID=01001&_USERID=kim&_USERPW=pw1",
                "http://mms.alarm.example/APPS/comm/aspx/BOARD_VIEW_REPLY.aspx?SEQ=56&REPLYSEQ=7&BOARDID=05002&_USERID=kim&_USERPW=pw1",
                "http://partner.alarm.example/main.aspx?comp=C100",
                "http://www.alarm.example/login.asp?id=kim&pw=pw1",
                "http://support.alarm.example/ES/notice2.aspx?pseq=9",
            }, output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
