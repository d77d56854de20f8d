/*
 * Feeds CodeHelper.ShowAlarm a three-row table with two AL_GB kinds and checks the pop-up's texts,
 * its place on screen, and what a click on it opens. Dispose closes every form, so each test finds
 * only its own windows in Application.OpenForms.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MMS_ALARM.Tests
{
    public class AlarmFormTests : IDisposable
    {
        /// <summary>
        /// xUnit disposes the test instance after each test. ToArray takes a copy first because
        /// closing a form removes it from Application.OpenForms during the loop.
        /// </summary>
        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Close();
            }
        }

        private static DataTable ThreeAlarmsOfTwoKinds()
        {
            DataTable dt = new DataTable();
            foreach (string column in new[] { "AL_GB", "AL_KEY_GB", "AL_KEY", "AL_KEY_SUB", "AL_KEY_REF", "AL_DATE", "AL_WRITER", "AL_TITLE", "AL_CONTENTS" })
            {
                dt.Columns.Add(column);
            }
            // The pop-up is expected to shorten this first row's 29-character title to 25
            // characters plus "...".
            dt.Rows.Add("주문", "ORDER", "1", "0", "9", DateTime.Today, "최지우", new string('가', 29), "첫째 내용");
            dt.Rows.Add("주문", "ORDER", "2", "0", "0", DateTime.Today, "정민호", "둘째", "둘째 내용");
            dt.Rows.Add("공지사항", "NOTICE", "3", "0", "0", DateTime.Today, "관리자", "셋째", "셋째 내용");
            return dt;
        }

        [Fact]
        public void ShowAlarm_OpensOnePopUpAtTheBottomRight_AndNoneForNoAlarms()
        {
            Main main = new Main();
            main.CurrAlarmCnt = 7;

            // Clone copies the columns but no rows, so with no alarms no pop-up may open.
            CodeHelper.ShowAlarm(main, ThreeAlarmsOfTwoKinds().Clone());
            Assert.Empty(Application.OpenForms.OfType<Sub_Alarm>());

            // The alarm is shown twice, yet Single below expects one pop-up, so a second call must
            // not add another window.
            CodeHelper.ShowAlarm(main, ThreeAlarmsOfTwoKinds());
            CodeHelper.ShowAlarm(main, ThreeAlarmsOfTwoKinds());
            Sub_Alarm alarm = Application.OpenForms.OfType<Sub_Alarm>().Single();
            Assert.Equal(new[] { "※금일전체알림:7건", "주문 외 1건", new string('가', 25) + "...", "둘째", "셋째" },
                new[] { alarm.AlarmCnt, alarm.AlarmTitle, alarm.AlarmMsg1, alarm.AlarmMsg2, alarm.AlarmMsg3 });
            Rectangle work = Screen.PrimaryScreen.WorkingArea;
            // Width and Height stand for Right and Bottom here, which holds only when the working
            // area starts at 0,0.
            Assert.Equal(new Point(work.Width - 2, work.Height), new Point(alarm.Bounds.Right, alarm.Bounds.Bottom));
        }

        [Fact]
        public void ClickOnPopUp_OpensTheContentsOfItsAlarm()
        {
            CodeHelper.ShowAlarm(new Main(), ThreeAlarmsOfTwoKinds());
            Sub_Alarm alarm = Application.OpenForms.OfType<Sub_Alarm>().Single();
            string[] shown = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Sub_Board board = Application.OpenForms.OfType<Sub_Board>().FirstOrDefault();
                if (board != null)
                {
                    timer.Stop();
                    shown = new[] { board.GTITLE, board.TITLE, board.USERNAME, board.CONTENTS, board.KEY, board.KEY_GB, board.KEY_REF };
                    board.Close();
                }
            };
            timer.Start();

            // OnClick is protected, so reflection raises the click. The assertion holds only if
            // this call returns after the board closes, as with a modal board whose message loop
            // runs the Forms timer; otherwise shown stays null.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(alarm, new object[] { EventArgs.Empty });

            Assert.Equal(new[] { "주문", alarm.AlarmMsg1, "최지우", "첫째 내용", "1", "ORDER", "9" }, shown);
        }
    }
}
