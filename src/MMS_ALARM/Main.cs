/*
 * Logs in once when the main form loads, then polls for alarms on a timer. Loading shows a splash
 * form while CodeHelper.GetLogin runs with the stored credentials. The five ';'-separated fields
 * it returns are copied into CodeHelper's static company and department values. Any failure closes
 * the splash, reports the message and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MMS_ALARM
{
    /// <summary>
    /// 메인 화면 : 로그인 후 알림을 주기적으로 조회한다.
    /// </summary>
    public partial class Main : Form
    {
        /// <summary>
        /// 금일 알림 건수
        /// </summary>
        private int _CurrAlarmCnt;
        /// <summary>
        /// Holds the row count from the most recent CheckAlarm.
        /// </summary>
        public int CurrAlarmCnt
        {
            get
            {
                return _CurrAlarmCnt;
            }
            set
            {
                _CurrAlarmCnt = value;
            }
        }

        public Main()
        {
            InitializeComponent();
        }

        private void Main_Load(object sender, EventArgs e)
        {
            SplashThread splash = new SplashThread("로그인 중입니다. 잠시만 기다려 주세요.");
            splash.Open();

            try
            {
                // Fewer than five fields make loginInfo[4] throw IndexOutOfRangeException, which
                // the catch below handles like a failed login.
                string[] loginInfo = CodeHelper.GetLogin(CodeHelper.UserID, CodeHelper.UserPW).Split(';');
                splash.UpdateProgress(50);

                CodeHelper.CompCode = loginInfo[0];
                CodeHelper.CompName = loginInfo[1];
                CodeHelper.CompTag = loginInfo[2];
                CodeHelper.DeptCode = loginInfo[3];
                CodeHelper.DeptName = loginInfo[4];
                splash.UpdateProgress(100);
                splash.Close();
            }
            catch (Exception ex)
            {
                splash.Close();
                CodeHelper.ErrMsg(ex.Message);
                this.Close();
                // Returning here keeps the timer from starting after a failed login.
                return;
            }

            // 알림 조회 주기(분), 설정이 없으면 5분
            this.tmrAlarm.Interval = CodeHelper.RequestInt(CodeHelper.AlarmTimer, 5) * 60 * 1000;
            // The interval set above is in milliseconds, so the 5-minute default gives 5 * 60 *
            // 1000 = 300000. Checking once before the timer starts shows today's alarms straight
            // after login instead of one interval later.
            this.CheckAlarm();
            this.tmrAlarm.Start();
        }

        private void tmrAlarm_Tick(object sender, EventArgs e)
        {
            this.CheckAlarm();
        }

        /// <summary>
        /// 금일 알림을 조회해서 띄운다.
        /// </summary>
        private void CheckAlarm()
        {
            DataTable dt = CodeHelper.GetAlarmList(0);

            this.CurrAlarmCnt = dt.Rows.Count;
            CodeHelper.ShowAlarm(this, dt);
        }
    }
}
