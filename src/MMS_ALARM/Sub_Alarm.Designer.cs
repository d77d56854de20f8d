namespace MMS_ALARM
{
    partial class Sub_Alarm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAlarmCnt = new System.Windows.Forms.Label();
            this.lblAlarmTitle = new System.Windows.Forms.Label();
            this.lblAlarmMsg1 = new System.Windows.Forms.Label();
            this.lblAlarmMsg2 = new System.Windows.Forms.Label();
            this.lblAlarmMsg3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAlarmCnt
            // 
            this.lblAlarmCnt.Location = new System.Drawing.Point(10, 8);
            this.lblAlarmCnt.Name = "lblAlarmCnt";
            this.lblAlarmCnt.Size = new System.Drawing.Size(240, 16);
            this.lblAlarmCnt.TabIndex = 0;
            this.lblAlarmCnt.Click += new System.EventHandler(this.Sub_Alarm_Click);
            // 
            // lblAlarmTitle
            // 
            this.lblAlarmTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold);
            this.lblAlarmTitle.Location = new System.Drawing.Point(10, 30);
            this.lblAlarmTitle.Name = "lblAlarmTitle";
            this.lblAlarmTitle.Size = new System.Drawing.Size(240, 16);
            this.lblAlarmTitle.TabIndex = 1;
            this.lblAlarmTitle.Click += new System.EventHandler(this.Sub_Alarm_Click);
            // 
            // lblAlarmMsg1
            // 
            this.lblAlarmMsg1.Location = new System.Drawing.Point(10, 52);
            this.lblAlarmMsg1.Name = "lblAlarmMsg1";
            this.lblAlarmMsg1.Size = new System.Drawing.Size(240, 16);
            this.lblAlarmMsg1.TabIndex = 2;
            this.lblAlarmMsg1.Click += new System.EventHandler(this.Sub_Alarm_Click);
            // 
            // lblAlarmMsg2
            // 
            this.lblAlarmMsg2.Location = new System.Drawing.Point(10, 72);
            this.lblAlarmMsg2.Name = "lblAlarmMsg2";
            this.lblAlarmMsg2.Size = new System.Drawing.Size(240, 16);
            this.lblAlarmMsg2.TabIndex = 3;
            this.lblAlarmMsg2.Click += new System.EventHandler(this.Sub_Alarm_Click);
            // 
            // lblAlarmMsg3
            // 
            this.lblAlarmMsg3.Location = new System.Drawing.Point(10, 92);
            this.lblAlarmMsg3.Name = "lblAlarmMsg3";
            this.lblAlarmMsg3.Size = new System.Drawing.Size(240, 16);
            this.lblAlarmMsg3.TabIndex = 4;
            this.lblAlarmMsg3.Click += new System.EventHandler(this.Sub_Alarm_Click);
            // 
            // Sub_Alarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(260, 116);
            this.Controls.Add(this.lblAlarmMsg3);
            this.Controls.Add(this.lblAlarmMsg2);
            this.Controls.Add(this.lblAlarmMsg1);
            this.Controls.Add(this.lblAlarmTitle);
            this.Controls.Add(this.lblAlarmCnt);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Sub_Alarm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MMS 알림";
            this.TopMost = true;
            this.Click += new System.EventHandler(this.Sub_Alarm_Click);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblAlarmCnt;
        private System.Windows.Forms.Label lblAlarmTitle;
        private System.Windows.Forms.Label lblAlarmMsg1;
        private System.Windows.Forms.Label lblAlarmMsg2;
        private System.Windows.Forms.Label lblAlarmMsg3;
    }
}
