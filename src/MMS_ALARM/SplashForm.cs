using System.Windows.Forms;

namespace MMS_ALARM
{
    /// <summary>
    /// 진행 상태 화면 (SplashThread 가 별도 스레드에서 띄운다)
    /// </summary>
    public partial class SplashForm : Form
    {
        public SplashForm(string msg)
        {
            InitializeComponent();

            this.lblMsg.Text = msg;
        }

        /// <summary>
        /// 진행 상태를 업데이트 한다.
        /// </summary>
        /// <param name="value">0 ~ 100</param>
        public void UpdateProgress(int value)
        {
            this.pgbProgress.Value = value;
        }
    }
}
