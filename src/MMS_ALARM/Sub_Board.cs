/*
 * Shows an alarm's full contents. GTITLE, TITLE, USERNAME and CONTENTS write straight into the
 * window's labels and its read-only multiline text box. KEY, KEY_GB and KEY_REF only hold values
 * and are not displayed. The property names match the entry names Sub_Alarm puts in its
 * DataPacket.
 */
using System.Windows.Forms;

namespace MMS_ALARM
{
    /// <summary>
    /// 알림 내용 화면
    /// </summary>
    public partial class Sub_Board : Form
    {
        #region Properties 그리고 Fields

        public string GTITLE
        {
            get { return this.lblGTitle.Text; }
            set { this.lblGTitle.Text = value; }
        }

        public string TITLE
        {
            get { return this.lblTitle.Text; }
            set { this.lblTitle.Text = value; }
        }

        public string USERNAME
        {
            get { return this.lblUserName.Text; }
            set { this.lblUserName.Text = value; }
        }

        public string CONTENTS
        {
            get { return this.txtContents.Text; }
            set { this.txtContents.Text = value; }
        }

        /// <summary>
        /// These key values are never shown on screen; they stay null until assigned.
        /// </summary>
        private string _KEY;
        public string KEY
        {
            get { return _KEY; }
            set { _KEY = value; }
        }

        private string _KEY_GB;
        public string KEY_GB
        {
            get { return _KEY_GB; }
            set { _KEY_GB = value; }
        }

        private string _KEY_REF;
        public string KEY_REF
        {
            get { return _KEY_REF; }
            set { _KEY_REF = value; }
        }

        #endregion

        public Sub_Board()
        {
            InitializeComponent();
        }
    }
}
