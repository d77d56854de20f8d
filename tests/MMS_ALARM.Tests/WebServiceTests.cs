/*
 * Exercises the program's login, alarm-list and category calls, and its main form, against a local
 * HTTP service started for each test on a generated XML data file. The constructor writes the
 * data, finds a free port and starts the service. It points the default web proxy at the service,
 * so requests to the program's addresses land there. It also gives the program a fresh ini file
 * and fixed option flags. Dispose closes open forms, stops the service and restores the earlier
 * proxy, so each test starts from the same state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace MMS_ALARM.Tests
{
    /// <summary>
    /// Runs against the web service stand-in on a data file of its own, reached through a proxy
    /// as the program's fixed addresses are.
    /// </summary>
    public class WebServiceTests : IDisposable
    {
        /// <summary>
        /// Listener returned by the service's Start, stopped in Dispose.
        /// </summary>
        private readonly HttpListener _server;
        /// <summary>
        /// Captured at construction so Dispose can put back the proxy the constructor replaces.
        /// </summary>
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Kept so a test can reopen the ini file and check what the main form saved.
        /// </summary>
        private readonly string _iniPath = Path.Combine(TestFiles.NewFolder(), "config.ini");

        public WebServiceTests()
        {
            string data = Path.Combine(TestFiles.NewFolder(), "data.xml");
            // Kim is in C100 with tag 1 and D110; park is in C200 with tag 0. A2 to A4 each differ
            // from A1 in sub, kind or days ago, and A5 in company. M2 differs from M1 in days ago
            // and M3 in department. The expected lists therefore show which rows the filters drop.
            File.WriteAllText(data, "<DATA>"
                + User("kim", "C100", "1", "D110") + User("park", "C200", "0", "D210")
                + Alarm("ALARM", "COMPCODE", "C100", 1, 1, 0, "A1") + Alarm("ALARM", "COMPCODE", "C100", 1, 2, 0, "A2")
                + Alarm("ALARM", "COMPCODE", "C100", 2, 1, 0, "A3") + Alarm("ALARM", "COMPCODE", "C100", 1, 1, 1, "A4")
                + Alarm("ALARM", "COMPCODE", "C200", 1, 1, 0, "A5")
                + Alarm("MASTER", "DEPTCODE", "D110", 0, 0, 0, "M1") + Alarm("MASTER", "DEPTCODE", "D110", 0, 0, 2, "M2")
                + Alarm("MASTER", "DEPTCODE", "D120", 0, 0, 0, "M3")
                + "<CATEGORY><CODE>01</CODE><NAME>주문</NAME></CATEGORY><CATEGORY><CODE>02</CODE><NAME>배송</NAME></CATEGORY></DATA>");

            // Port 0 lets the system pick a free port, which is released at once for the service
            // to take.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            this._server = MMSAlarmWebService.Program.Start(port, data);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);

            // The option flags are static and shared, so every test gets the same values here.
            CodeHelper.IniFileClass = new IniFile(this._iniPath);
            CodeHelper.Opt1 = "Y";
            CodeHelper.Opt1_1 = "Y";
            CodeHelper.Opt1_2 = "N";
            CodeHelper.Opt2 = "N";
            CodeHelper.Opt2_1 = "Y";
            CodeHelper.Opt3 = "N";
            CodeHelper.Opt4 = "N";
        }

        public void Dispose()
        {
            // The forms are copied first because closing a form removes it from OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Close();
            }
            this._server.Stop();
            WebRequest.DefaultWebProxy = this._proxy;
        }

        private static string User(string id, string comp, string tag, string dept)
        {
            // The password is the id plus "-pw" and each name is its code plus " name". GetLogin's
            // expected string is built from these values.
            return string.Format("<USER><USERID>{0}</USERID><USERPW>{0}-pw</USERPW><COMPCODE>{1}</COMPCODE><COMPNAME>{1} name</COMPNAME><COMPTAG>{2}</COMPTAG><DEPTCODE>{3}</DEPTCODE><DEPTNAME>{3} name</DEPTNAME></USER>", id, comp, tag, dept);
        }

        private static string Alarm(string table, string ownerColumn, string owner, int kind, int sub, int daysAgo, string key)
        {
            // Rows carry days ago rather than a date, so the data stays valid whichever day the
            // tests run.
            return string.Format("<{0}><{1}>{2}</{1}><KIND>{3}</KIND><SUB>{4}</SUB><DAYS_AGO>{5}</DAYS_AGO><AL_GB>gb</AL_GB><AL_KEY_GB>{6}</AL_KEY_GB><AL_KEY>{6}</AL_KEY><AL_KEY_SUB>0</AL_KEY_SUB><AL_KEY_REF>0</AL_KEY_REF><AL_WRITER>w</AL_WRITER><AL_TITLE>title {6}</AL_TITLE><AL_CONTENTS>contents {6}</AL_CONTENTS></{0}>",
                table, ownerColumn, owner, kind, sub, daysAgo, key);
        }

        [Fact]
        public void GetLogin_GivesCompanyAndDepartment_AndThrowsForAWrongPassword()
        {
            // The result is company code, company name, tag, department code and department name,
            // joined by semicolons.
            Assert.Equal("C100;C100 name;1;D110;D110 name", CodeHelper.GetLogin("kim", "kim-pw"));
            Assert.ThrowsAny<Exception>(() => CodeHelper.GetLogin("kim", "park-pw"));
        }

        [Fact]
        public void GetAlarmList_GivesTodaysSwitchedOnAlarms_WithHeadOfficeAlarmsForCompTag1()
        {
            CodeHelper.CompCode = "C100";
            CodeHelper.DeptCode = "D110";

            // With tag 1, the department's MASTER alarm M1 follows the company's A1. With tag 0,
            // only A1 remains.
            CodeHelper.CompTag = "1";
            Assert.Equal(new[] { "A1", "M1" }, CodeHelper.GetAlarmList(0).Select().Select(r => r["AL_KEY"].ToString()));
            CodeHelper.CompTag = "0";
            DataTable dt = CodeHelper.GetAlarmList(0);
            Assert.Equal(new[] { "A1" }, dt.Select().Select(r => r["AL_KEY"].ToString()));
            Assert.Equal(DateTime.Today, dt.Rows[0]["AL_DATE"]);
        }

        [Fact]
        public void GetCategory_ReadsTheCategoryPage()
        {
            DataTable dt = CodeHelper.GetCategory().Tables["CATEGORY"];

            Assert.Equal(new[] { "01/주문", "02/배송" }, dt.Select().Select(r => r["CODE"] + "/" + r["NAME"]));
        }

        [Fact]
        public void MainLoad_LogsIn_StoresCompanyAndDepartment_AndShowsTodaysAlarms()
        {
            CodeHelper.UserID = "kim";
            CodeHelper.UserPW = "kim-pw";

            // Showing the form runs its load step, which logs in with the static UserID and
            // UserPW.
            Main main = new Main();
            main.Show();

            Assert.Equal(new[] { "C100", "C100 name", "1", "D110", "D110 name" },
                new[] { CodeHelper.CompCode, CodeHelper.CompName, CodeHelper.CompTag, CodeHelper.DeptCode, CodeHelper.DeptName });
            // A fresh IniFile on the same path confirms that the department code was written to
            // the file.
            Assert.Equal("D110", new IniFile(this._iniPath).IniReadValue("MMS_ALARM_USERINFO", "$DEPTCODE"));
            // The two alarms are A1 and M1, since kim's tag is 1.
            Assert.Equal(2, main.CurrAlarmCnt);
            Assert.Equal("title A1", Application.OpenForms.OfType<Sub_Alarm>().Single().AlarmMsg1);
        }

        [Fact]
        public void MainLoad_WithAWrongPassword_ShowsTheErrorAndCloses()
        {
            CodeHelper.UserID = "kim";
            CodeHelper.UserPW = "park-pw";
            List<string> captions = new List<string>();
            // The timer collects dialog captions into the list while Show runs. It is stopped
            // right after so it cannot act in later tests.
            Timer timer = TestFiles.AnswerDialogs(captions);

            Main main = new Main();
            main.Show();
            timer.Stop();

            // A failed login shows one dialog captioned Error, disposes the form and opens no
            // alarm popup.
            Assert.Equal(new[] { "Error" }, captions);
            Assert.True(main.IsDisposed);
            Assert.Empty(Application.OpenForms.OfType<Sub_Alarm>());
        }
    }
}
