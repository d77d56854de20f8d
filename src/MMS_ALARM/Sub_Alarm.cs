/*
 * Shows one alarm as a small popup. The five text properties read and write the popup's labels
 * directly, while the AL_ properties only store the alarm's details for later use. Clicking the
 * form or any label packs selected values into a DataPacket and passes it to
 * CodeHelper.ShowAlarmContents. The caller must fill the properties before the user clicks.
 */
using System;
using System.Windows.Forms;

namespace MMS_ALARM
{
    /// <summary>
    /// 알림 팝업 : 클릭하면 알림 내용을 연다.
    /// </summary>
    public partial class Sub_Alarm : Form
    {
        #region Properties 그리고 Fields

        /// <summary>
        /// These label-backed properties have no field of their own; the label text is the value.
        /// </summary>
        public string AlarmCnt
        {
            get { return this.lblAlarmCnt.Text; }
            set { this.lblAlarmCnt.Text = value; }
        }

        public string AlarmTitle
        {
            get { return this.lblAlarmTitle.Text; }
            set { this.lblAlarmTitle.Text = value; }
        }

        public string AlarmMsg1
        {
            get { return this.lblAlarmMsg1.Text; }
            set { this.lblAlarmMsg1.Text = value; }
        }

        public string AlarmMsg2
        {
            get { return this.lblAlarmMsg2.Text; }
            set { this.lblAlarmMsg2.Text = value; }
        }

        public string AlarmMsg3
        {
            get { return this.lblAlarmMsg3.Text; }
            set { this.lblAlarmMsg3.Text = value; }
        }

        /// <summary>
        /// The AL_ values are plain storage, never displayed, and empty until the caller assigns
        /// them.
        /// </summary>
        private string _AL_KEY_GB;
        public string AL_KEY_GB
        {
            get { return _AL_KEY_GB; }
            set { _AL_KEY_GB = value; }
        }

        private string _AL_KEY;
        public string AL_KEY
        {
            get { return _AL_KEY; }
            set { _AL_KEY = value; }
        }

        private string _AL_KEY_SUB;
        public string AL_KEY_SUB
        {
            get { return _AL_KEY_SUB; }
            set { _AL_KEY_SUB = value; }
        }

        private string _AL_KEY_REF;
        public string AL_KEY_REF
        {
            get { return _AL_KEY_REF; }
            set { _AL_KEY_REF = value; }
        }

        private object _AL_DATE;
        public object AL_DATE
        {
            get { return _AL_DATE; }
            set { _AL_DATE = value; }
        }

        private string _AL_GB;
        public string AL_GB
        {
            get { return _AL_GB; }
            set { _AL_GB = value; }
        }

        private string _AL_WRITER;
        public string AL_WRITER
        {
            get { return _AL_WRITER; }
            set { _AL_WRITER = value; }
        }

        private string _AL_CONTENTS;
        public string AL_CONTENTS
        {
            get { return _AL_CONTENTS; }
            set { _AL_CONTENTS = value; }
        }

        #endregion

        /// <summary>
        /// The designer wires the form's Click and all five label Click events to Sub_Alarm_Click,
        /// so a click anywhere on the popup opens the contents.
        /// </summary>
        public Sub_Alarm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 알림 내용 보기
        /// </summary>
        private void Sub_Alarm_Click(object sender, EventArgs e)
        {
            // The entry names here match Sub_Board's property names one for one.
            DataPacket dp = new DataPacket();

            dp.Add("GTITLE", this.AL_GB);
            // TITLE takes the first message label's text, not AlarmTitle.
            dp.Add("TITLE", this.AlarmMsg1);
            dp.Add("CONTENTS", this.AL_CONTENTS);
            dp.Add("USERNAME", this.AL_WRITER);
            dp.Add("KEY", this.AL_KEY);
            dp.Add("KEY_GB", this.AL_KEY_GB);
            dp.Add("KEY_REF", this.AL_KEY_REF);

            CodeHelper.ShowAlarmContents(dp);
        }
    }
}
