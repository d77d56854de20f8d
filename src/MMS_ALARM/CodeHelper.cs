/*
 * Serves as the shared static helper for the alarm client. User and option settings are read
 * lazily from an INI file in the program's startup folder and cached in static fields, and each
 * setter updates the cache and writes the file at once. The same class holds the web service proxy
 * and offers message boxes, helpers that coerce DataRow values, Run-key entries for auto start,
 * and Internet Explorer windows opened through COM. GetAlarmList builds flag strings from the
 * cached options, calls the web service, and passes a table that ShowAlarm turns into a single
 * Sub_Alarm popup. Every setting goes through IniFileClass, and IniFileClass depends on
 * CurrentDir, so the startup folder fixes where all settings are stored.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.IO;
using MMS_ALARM.kr.co.welrodor.mms;
using Microsoft.Win32;
using System.Drawing;
using SHDocVw;
using System.Text.RegularExpressions;
using System.Data.SqlServerCe;
using System.Security.Cryptography;
using System.Text;

namespace MMS_ALARM
{
    /// <summary>
    /// 다수표시의 해당폼에서 사용될 화면상 필요한 로직 
    /// </summary>
    /// 
    public class CodeHelper
    {
        #region Properties 그리고 Fields 

        /// <summary>
        /// Name of the settings file; IniFileClass joins it to CurrentDir, so the file always sits
        /// next to the executable.
        /// </summary>
        public const string _LoginFileName = "config.ini";
        public static readonly string Version = "1.0";

        /// <summary>
        /// PC시작시 자동실행 레지스트리 키
        /// </summary>
        private static RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

        /// <summary>
        /// 웹서비스 객체
        /// </summary>
        private static kr.co.welrodor.mms.MMSAlarmWebService _PWS;
        /// <summary>
        /// The proxy is created on the first get and then reused by every service call in this
        /// class, and IsRealService reads its Url.
        /// </summary>
        public static kr.co.welrodor.mms.MMSAlarmWebService WebService
        {
            get
            {
                if (_PWS == null)
                {
                    _PWS = new kr.co.welrodor.mms.MMSAlarmWebService();
                }

                return _PWS;
            }
        }

        /// <summary>
        /// 서비스 구분
        /// </summary>
        public static bool IsRealService
        {
            get
            {
                // Link_Board uses this prefix test on the proxy URL to choose between its two
                // board hosts.
                return WebService.Url.StartsWith("http://xpay.alarm.example");
            }
        }

        /// <summary>
        /// 입력받은 정보들이 저장된 폴더(프로그램 실행 폴더)
        /// </summary>
        private static DirectoryInfo _CurrentDir;

        /// <summary>
        /// 입력받은 정보들이 저장된 폴더(프로그램 실행 폴더)
        /// </summary>
        public static string CurrentDir
        {
            get
            {
                if (_CurrentDir == null)
                {
                    _CurrentDir = new DirectoryInfo(Application.StartupPath);
                }

                // A trailing backslash is appended, so the result is a folder path that callers
                // can concatenate to or pass to Path.Combine.
                return _CurrentDir + @"\";
                 
            }
        }

        /// <summary>
        /// Backing field for IniFileClass; it stays null until the first settings access or until a
        /// caller assigns its own IniFile.
        /// </summary>
        private static IniFile _IniFileClass;

        private static string _CompCode;
        public static string CompCode
        {
            get
            {
                // The INI file is read only while the field is null, so a value read once is
                // served from memory and later outside edits to the file are not seen.
                if (_CompCode == null) { _CompCode = IniFileClass.IniReadValue("MMS_ALARM_USERINFO", "$COMPCODE"); }
                return _CompCode;
            }
            set
            {
                _CompCode = value;
                // The cache is updated before the file write, so the in-memory value changes even
                // if the write fails.
                IniFileClass.IniWriteValue("MMS_ALARM_USERINFO", "$COMPCODE", value);
            }
        }

        private static string _CompName;
        /// <summary>
        /// Unlike the other user fields, CompName has no INI key, so it lives only in memory and is
        /// empty again after a restart until something sets it.
        /// </summary>
        public static string CompName
        {
            get
            {
                return _CompName;
            }
            set
            {
                _CompName = value;
            }
        }
        
        private static string _CompTag;
        public static string CompTag
        {
            get
            {
                if (_CompTag == null) { _CompTag = IniFileClass.IniReadValue("MMS_ALARM_USERINFO", "$COMPTAG"); }
                return _CompTag;
            }
            set
            {
                _CompTag = value;
                IniFileClass.IniWriteValue("MMS_ALARM_USERINFO", "$COMPTAG", value);
            }
        }

        private static string _UserID;
        public static string UserID
        {
            get
            {
                if (_UserID == null) { _UserID = IniFileClass.IniReadValue("MMS_ALARM_USERINFO", "$USERID"); }
                return _UserID;
            }
            set
            {
                _UserID = value;
                IniFileClass.IniWriteValue("MMS_ALARM_USERINFO", "$USERID", value);
            }
        }

        private static string _UserPW;
        public static string UserPW
        {
            get
            {
                // The stored text goes through UnprotectPW, so the cached value is the decrypted
                // password whenever decryption succeeds.
                if (_UserPW == null) { _UserPW = UnprotectPW(IniFileClass.IniReadValue("MMS_ALARM_USERINFO", "$USERPW")); }
                return _UserPW;
            }
            set
            {
                // A null value reaches Encoding.UTF8.GetBytes, which throws ArgumentNullException
                // after the cache has already been set.
                _UserPW = value;
                // 비밀번호는 현재 Windows 사용자 키(DPAPI)로 암호화해서 저장한다.
                IniFileClass.IniWriteValue("MMS_ALARM_USERINFO", "$USERPW", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser)));
            }
        }

        /// <summary>
        /// 설정파일의 비밀번호를 복호화한다.(암호화되지 않은 설정파일의 비밀번호는 그대로 쓴다)
        /// </summary>
        private static string UnprotectPW(string storedPW)
        {
            // Text that is not Base64 fails with FormatException and comes back unchanged. Text
            // written under another Windows account fails with CryptographicException, and the
            // stored Base64 text itself is returned. A null argument is not caught.
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(storedPW), null, DataProtectionScope.CurrentUser));
            }
            catch (FormatException) { return storedPW; }
            catch (CryptographicException) { return storedPW; }
        }

        private static string _DeptCode;
        public static string DeptCode
        {
            get
            {
                if (_DeptCode == null) { _DeptCode = IniFileClass.IniReadValue("MMS_ALARM_USERINFO", "$DEPTCODE"); }
                return _DeptCode;
            }
            set
            {
                _DeptCode = value;
                IniFileClass.IniWriteValue("MMS_ALARM_USERINFO", "$DEPTCODE", value);
            }
        }
        
        private static string _DeptName;
        public static string DeptName
        {
            get
            {
                if (_DeptName == null) { _DeptName = IniFileClass.IniReadValue("MMS_ALARM_USERINFO", "$DEPTNAME"); }
                return _DeptName;
            }
            set
            {
                _DeptName = value;
                IniFileClass.IniWriteValue("MMS_ALARM_USERINFO", "$DEPTNAME", value);
            }
        }
        
        /// <summary>
        /// Kept as raw text from the INI file and never parsed here, so callers decide which string
        /// means enabled.
        /// </summary>
        private static string _IsAutoLogin;
        public static string IsAutoLogin
        {
            get
            {
                if (_IsAutoLogin == null) { _IsAutoLogin = IniFileClass.IniReadValue("MMS_ALARM_USERINFO", "$ISAUTOLOGIN"); }
                return _IsAutoLogin;
            }
            set
            {
                _IsAutoLogin = value;
                IniFileClass.IniWriteValue("MMS_ALARM_USERINFO", "$ISAUTOLOGIN", value);
            }
        }

        /// <summary>
        /// 사용자 정보파일 리드/라이트 객체
        /// </summary>
        public static IniFile IniFileClass 
        {
            get
            {
                // Built on first use from CurrentDir and config.ini. The setter lets a caller
                // point every setting at a different IniFile, but fields that are already cached
                // keep their old values.
                if (_IniFileClass == null) { _IniFileClass = new IniFile(Path.Combine(CurrentDir, _LoginFileName)); }
                return _IniFileClass;
            }
            set 
            {
                _IniFileClass = value; 
            }
        }

        #region 사용자 Option

        private static string _AlarmTimer;
        public static string AlarmTimer
        {
            get
            {
                // Settings in the MMS_ALARM_CONFIG section follow the same lazy read and
                // write-through pattern as the user section.
                if (_AlarmTimer == null) { _AlarmTimer = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$TIMER"); }
                return _AlarmTimer;
            }
            set
            {
                _AlarmTimer = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$TIMER", value);
            }
        }

        private static string _AlarmSound;
        public static string AlarmSound
        {
            get
            {
                if (_AlarmSound == null) { _AlarmSound = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$SOUND"); }
                return _AlarmSound;
            }
            set
            {
                _AlarmSound = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$SOUND", value);
            }
        }

        /// <summary>
        /// Opt1 through Opt4 and their numbered sub-options are read by GetAlarmList through
        /// RequestStr, so an empty value counts as "N" there.
        /// </summary>
        private static string _Opt1;
        public static string Opt1
        {
            get
            {
                if (_Opt1 == null) { _Opt1 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT1"); }
                return _Opt1;
            }
            set
            {
                _Opt1 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT1", value);
            }
        }

        private static string _Opt2;
        public static string Opt2
        {
            get
            {
                if (_Opt2 == null) { _Opt2 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT2"); }
                return _Opt2;
            }
            set
            {
                _Opt2 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT2", value);
            }
        }

        private static string _Opt3;
        public static string Opt3
        {
            get
            {
                if (_Opt3 == null) { _Opt3 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT3"); }
                return _Opt3;
            }
            set
            {
                _Opt3 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT3", value);
            }
        }

        private static string _Opt4;
        public static string Opt4
        {
            get
            {
                if (_Opt4 == null) { _Opt4 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT4"); }
                return _Opt4;
            }
            set
            {
                _Opt4 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT4", value);
            }
        }

        /// <summary>
        /// Opt1_1 and Opt1_2 feed both categoryKey and the separate user code string in
        /// GetAlarmList.
        /// </summary>
        private static string _Opt1_1;
        public static string Opt1_1
        {
            get
            {
                if (_Opt1_1 == null) { _Opt1_1 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT1_1"); }
                return _Opt1_1;
            }
            set
            {
                _Opt1_1 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT1_1", value);
            }
        }

        private static string _Opt1_2;
        public static string Opt1_2
        {
            get
            {
                if (_Opt1_2 == null) { _Opt1_2 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT1_2"); }
                return _Opt1_2;
            }
            set
            {
                _Opt1_2 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT1_2", value);
            }
        }

        private static string _Opt1_3;
        public static string Opt1_3
        {
            get
            {
                if (_Opt1_3 == null) { _Opt1_3 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT1_3"); }
                return _Opt1_3;
            }
            set
            {
                _Opt1_3 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT1_3", value);
            }
        }

        private static string _Opt1_4;
        public static string Opt1_4
        {
            get
            {
                if (_Opt1_4 == null) { _Opt1_4 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT1_4"); }
                return _Opt1_4;
            }
            set
            {
                _Opt1_4 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT1_4", value);
            }
        }

        private static string _Opt2_1;
        public static string Opt2_1
        {
            get
            {
                if (_Opt2_1 == null) { _Opt2_1 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT2_1"); }
                return _Opt2_1;
            }
            set
            {
                _Opt2_1 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT2_1", value);
            }
        }

        private static string _Opt2_2;
        public static string Opt2_2
        {
            get
            {
                if (_Opt2_2 == null) { _Opt2_2 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT2_2"); }
                return _Opt2_2;
            }
            set
            {
                _Opt2_2 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT2_2", value);
            }
        }

        private static string _Opt2_3;
        public static string Opt2_3
        {
            get
            {
                if (_Opt2_3 == null) { _Opt2_3 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT2_3"); }
                return _Opt2_3;
            }
            set
            {
                _Opt2_3 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT2_3", value);
            }
        }

        private static string _Opt2_4;
        public static string Opt2_4
        {
            get
            {
                if (_Opt2_4 == null) { _Opt2_4 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT2_4"); }
                return _Opt2_4;
            }
            set
            {
                _Opt2_4 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT2_4", value);
            }
        }

        /// <summary>
        /// The Opt3 group has only three sub-options, so boardKey in GetAlarmList is three
        /// characters long, while the other key strings are four.
        /// </summary>
        private static string _Opt3_1;
        public static string Opt3_1
        {
            get
            {
                if (_Opt3_1 == null) { _Opt3_1 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT3_1"); }
                return _Opt3_1;
            }
            set
            {
                _Opt3_1 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT3_1", value);
            }
        }

        private static string _Opt3_2;
        public static string Opt3_2
        {
            get
            {
                if (_Opt3_2 == null) { _Opt3_2 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT3_2"); }
                return _Opt3_2;
            }
            set
            {
                _Opt3_2 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT3_2", value);
            }
        }

        private static string _Opt3_3;
        public static string Opt3_3
        {
            get
            {
                if (_Opt3_3 == null) { _Opt3_3 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT3_3"); }
                return _Opt3_3;
            }
            set
            {
                _Opt3_3 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT3_3", value);
            }
        }

        private static string _Opt4_1;
        public static string Opt4_1
        {
            get
            {
                if (_Opt4_1 == null) { _Opt4_1 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT4_1"); }
                return _Opt4_1;
            }
            set
            {
                _Opt4_1 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT4_1", value);
            }
        }

        private static string _Opt4_2;
        public static string Opt4_2
        {
            get
            {
                if (_Opt4_2 == null) { _Opt4_2 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT4_2"); }
                return _Opt4_2;
            }
            set
            {
                _Opt4_2 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT4_2", value);
            }
        }

        private static string _Opt4_3;
        public static string Opt4_3
        {
            get
            {
                if (_Opt4_3 == null) { _Opt4_3 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT4_3"); }
                return _Opt4_3;
            }
            set
            {
                _Opt4_3 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT4_3", value);
            }
        }

        private static string _Opt4_4;
        public static string Opt4_4
        {
            get
            {
                if (_Opt4_4 == null) { _Opt4_4 = IniFileClass.IniReadValue("MMS_ALARM_CONFIG", "$OPT4_4"); }
                return _Opt4_4;
            }
            set
            {
                _Opt4_4 = value;
                IniFileClass.IniWriteValue("MMS_ALARM_CONFIG", "$OPT4_4", value);
            }
        }
       
        #endregion

        #endregion

        #region Public Function

        /// <summary>
        /// 확인메세지를 보여준다.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DialogResult Confirm(string msg)
        {
            // Returns DialogResult.OK or DialogResult.Cancel, so callers should compare against OK
            // rather than test for a value.
            return MessageBox.Show(msg, "확인!", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
        }
        
        /// <summary>
        /// 에러메세지를 보여준다.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DialogResult ErrMsg(string msg)
        {
            return MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// 경고메세지를 보여준다.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DialogResult WarningMsg(string msg)
        {
            return MessageBox.Show(msg, "주의!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        
        /// <summary>
        /// 정상동작 메시지 보여준다.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DialogResult Msg(string msg)
        {
            return MessageBox.Show(msg, "확인!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 카테고리 전체 데이타를 가져온다.
        /// </summary>
        /// <returns></returns>
        public static DataSet GetCategory()
        {
            // reader.Read() moves to the first node before DataSet.ReadXml consumes the stream.
            // Network or XML errors propagate to the caller, and the reader is disposed once the
            // DataSet has been filled.
            using (XmlReader reader = XmlReader.Create("http://localmms.alarm.example/MMS_ALARM/MMSAlarmCategory.aspx"))
            {
                reader.Read();

                DataSet ds = new DataSet();

                ds.ReadXml(reader);

                return ds;
            }
        }

        /// <summary>
        /// 쿼리스트링으로 xml 데이타를 가져온다
        /// </summary>
        /// <param name="xmlUrl">쿼리스트링 url</param>
        /// <returns>dataset</returns>
        public static DataSet GetXMLByDataSet(string xmlUrl)
        {
            // Works the same way as GetCategory but takes the caller's URL, so any query string
            // must already be encoded.
            using (XmlReader reader = XmlReader.Create(xmlUrl))
            {
                reader.Read();

                DataSet ds = new DataSet();

                ds.ReadXml(reader);

                return ds;
            }
        }

        /// <summary>
        /// 해당 디비값을 문자열로 가져온다
        /// </summary>
        /// <param name="rawValue"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string RequestStr(object rawValue, string defaultValue)
        {
            string tmpValue = defaultValue;

            try
            {
                // A null rawValue throws inside the try and the default is returned. DBNull and
                // whitespace-only text also yield the default. Other text is returned untrimmed
                // with every single quote removed, e.g. " O'Neil " becomes " ONeil ".
                if (rawValue.ToString().Trim().Length > 0)
                {
                    tmpValue = rawValue.ToString().Replace("'", "");
                }
            }
            catch { }

            return tmpValue;
        }

        /// <summary>
        /// 해당 디비값을 정수로 가져온다
        /// </summary>
        /// <param name="rawValue"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static int RequestInt(object rawValue, int defaultValue)
        {
            int tmpValue = defaultValue;

            // Convert.ToInt32 turns null into 0, not the default. DBNull or non-numeric text falls
            // back to the default. Doubles round to even, so 12.5 gives 12 and 12.6 gives 13,
            // while the string "12.6" fails and yields the default.
            try { tmpValue = Convert.ToInt32(rawValue); }
            catch { }

            return tmpValue;
        }

        /// <summary>
        /// 해당 디비값을 실수로 가져온다
        /// </summary>
        /// <param name="rawValue"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static double RequestDouble(object rawValue, double defaultValue)
        {
            double tmpValue = defaultValue;

            // A null value gives 0.0 rather than the default. Strings are parsed with the current
            // culture, so the decimal separator depends on the machine's regional settings.
            try { tmpValue = Convert.ToDouble(rawValue); }
            catch { }

            return tmpValue;
        }

        /// <summary>
        /// 존재하지 않는 null값을 공백문자로 바꿔서 리턴한다.
        /// </summary>
        /// <param name="rawValue"></param>
        /// <returns></returns>
        public static string RequestNullStr(object rawValue)
        {
            try
            {
                // Both null and DBNull become an empty string; every other value is returned
                // through its own ToString.
                if (rawValue == DBNull.Value || rawValue == null)
                {
                    rawValue = "";
                }
            }
            catch { }

            return rawValue.ToString();
        }

        /// <summary>
        /// 콤보박스 value 문자에 해당하는 항목 선택
        /// </summary>
        /// <param name="comboBoxList">콤보박스</param>
        /// <param name="value">value문자</param>
        public static void SelectByValue(ComboBox comboBoxList, string value)
        {
            // Each item is matched on ToString, which for comboItem is its value, and the first
            // match wins.
            for (int i = 0; i < comboBoxList.Items.Count; i++)
            {
                if (comboBoxList.Items[i].ToString() == value)
                {
                    comboBoxList.SelectedIndex = i;
                    break;
                }
            }

            // With no match, index 0 is chosen only when nothing was selected before; an earlier
            // selection stays. On an empty list this assignment throws
            // ArgumentOutOfRangeException.
            if (comboBoxList.SelectedIndex == -1)
            {
                comboBoxList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// DataRow배열을 DataTable형식으로 변환
        /// </summary>
        /// <param name="dRows"></param>
        /// <returns></returns>
        public static DataTable ConvertDataTable(DataRow[] dRows)
        {
            DataTable dtRes;

            // An empty array returns null, not an empty table, so callers must check for null.
            // Clone copies only the schema of the first row's table.
            if (dRows.Length > 0)
            {
                dtRes = dRows[0].Table.Clone();
            }
            else
            {
                return null;
            }

            foreach (DataRow dr in dRows)
            {
                DataRow drNew = dtRes.NewRow();

                // Each row gets a copy of its values and is added to the new table, leaving the
                // source rows and table unchanged.
                drNew.ItemArray = (object[])dr.ItemArray.Clone();

                dtRes.Rows.Add(drNew);
            }

            return dtRes;
        }

        /// <summary>
        /// 짧은 문자를 리턴한다.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="valueLength"></param>
        /// <returns></returns>
        public static string GetShortText(object val, int valueLength)
        {
            string tmpVal = RequestNullStr(val);

            // Text up to valueLength + 3 characters is kept whole, because cutting it and adding
            // "..." would not make it shorter. With 25, a 28-character title stays as is and a
            // 29-character title becomes 25 characters plus "..." (28 in total).
            if (tmpVal.Length <= valueLength + 3)
            {
                return tmpVal;
            }

            return string.Format("{0}...", tmpVal.Substring(0, valueLength));
        }

        /// <summary>
        /// 문자열 \r, \n 을 실제 줄바꿈으로 처리
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string GetEnterVal(object val)
        {
            string tmpVal = RequestNullStr(val);

            // Replaces the two-character sequences backslash-r and backslash-n, as they arrive in
            // service text, with real control characters.
            return tmpVal.Replace("\\r", "\r").Replace("\\n", "\n");
        }

        /// <summary>
        /// HTML 태그와 &amp;nbsp; 를 제거한 문자열 리턴
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string GetHtmltoText(object val)
        {
            string tmpVal = RequestNullStr(val);

            // The lazy pattern removes each run from "<" to the next ">" and spans newlines
            // through (.|\n). Only the &nbsp; entity is then removed; other entities such as &amp;
            // remain.
            string patternHtmlTag = "<(.|\\n)*?>";

            return Regex.Replace(tmpVal, patternHtmlTag, "").Replace("&nbsp;", "");
        }

        /// <summary>
        /// PC시작시 자동실행 Val 읽기
        /// </summary>
        /// <returns></returns>
        public static bool isAutoStart()
        {
            // True when a value named MMSAlarm exists under the current user's Run key, whatever
            // path it holds. rkApp comes from the static initializer.
            return !(rkApp.GetValue("MMSAlarm") == null);
        }

        /// <summary>
        /// PC시작시 자동실행 등록
        /// </summary>
        public static void AutoStartReg()
        {
            // OpenSubKey returns null when the key cannot be opened, so the key is opened again
            // here before use.
            if (rkApp == null)
            {
                rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            }

            // The Run entry points at MMSUpdater.exe in the startup folder, so Windows starts that
            // executable at logon.
            rkApp.SetValue("MMSAlarm", Path.Combine(new DirectoryInfo(Application.StartupPath).FullName, "MMSUpdater.exe"));
        }

        /// <summary>
        /// PC시작시 자동실행 삭제
        /// </summary>
        public static void AutoStartDel()
        {
            if (rkApp == null)
            {
                rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            }

            rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            // Passing false makes DeleteValue quietly do nothing when the MMSAlarm value is
            // absent.
            rkApp.DeleteValue("MMSAlarm", false);
        }

        /// <summary>
        /// IE 창을 전체화면 크기로 open
        /// </summary>
        public static void Link_Full(string url)
        {
            // Uses the full bounds of the primary screen rather than the working area, so the
            // window also covers the taskbar region.
            Rectangle r = Screen.PrimaryScreen.Bounds;

            // Every call starts a new Internet Explorer instance through COM; no window is reused.
            SHDocVw.InternetExplorer objIe = new SHDocVw.InternetExplorer();

            // Navigate's optional arguments are passed by ref, so one null object is shared for
            // all four.
            object Empty = null;
            // The url is a format string. When it contains the partner host name, {0} is filled
            // with CompCode; otherwise {0} and {1} get UserID and UserPW. Literal braces elsewhere
            // in the url would cause a FormatException.
            if (url.IndexOf("partner.alarm.example") > -1)
            {
                objIe.Navigate(string.Format(url, CodeHelper.CompCode), ref Empty, ref Empty, ref Empty, ref Empty);
            }
            else
            {
                objIe.Navigate(string.Format(url, CodeHelper.UserID, CodeHelper.UserPW), ref Empty, ref Empty, ref Empty, ref Empty);
            }
            ((SHDocVw.IWebBrowser2)objIe).Width = r.Width;
            ((SHDocVw.IWebBrowser2)objIe).Height = r.Height;
            ((SHDocVw.IWebBrowser2)objIe).MenuBar = false;              // 메뉴바 표시 안함
            ((SHDocVw.IWebBrowser2)objIe).ToolBar = 0;                  // 툴바 표시 안함
            ((SHDocVw.IWebBrowser2)objIe).AddressBar = false;           // 주소 표시줄 표시 안함
            ((SHDocVw.IWebBrowser2)objIe).StatusBar = false;            // 상태바 표시 안함
            ((SHDocVw.IWebBrowser2)objIe).Resizable = true;             // 사이즈조절   resizable 
            ((SHDocVw.IWebBrowser2)objIe).Visible = true;

            // Location 상대위치값
            ((SHDocVw.IWebBrowser2)objIe).Top = 0;
            ((SHDocVw.IWebBrowser2)objIe).Left = 0;
        }

        /// <summary>
        /// IE 창을 기본 크기로 open
        /// </summary>
        public static void Link_Default(string url)
        {
            // Fills {0} and {1} with UserID and UserPW just as Link_Full does, but leaves the
            // window at Internet Explorer's default size and chrome.
            SHDocVw.InternetExplorer objIe = new SHDocVw.InternetExplorer();

            object Empty = null;
            objIe.Navigate(string.Format(url, CodeHelper.UserID, CodeHelper.UserPW), ref Empty, ref Empty, ref Empty, ref Empty);
            ((SHDocVw.IWebBrowser2)objIe).Visible = true;
        }

        /// <summary>
        /// 게시판 팝업 링크
        /// </summary>
        public static void Link_Board(string seq, string replySeq, string boardID)
        {
            // The TBLQNA board goes through Link_Default. Its {0} and {1} placeholders receive the
            // credentials, seq is joined into the redirect path as is, and replySeq is not used in
            // this branch.
            if (boardID == "TBLQNA")
            {
                string url = "http://www.alarm.example/admin/login_chk.asp?txtID={0}&txtPass={1}&redirectUrl=/admin/qna/qna.view.asp?q_idx=" + seq + "&pageNo=1";
                CodeHelper.Link_Default(url);
            }
            else
            {
                SHDocVw.InternetExplorer objIe = new SHDocVw.InternetExplorer();

                object Empty = null;
                string pageName = "BOARD_VIEW_REPLY.aspx";

                // boardID must have at least two characters or Substring throws. The listed
                // prefixes open BOARD_VIEW.aspx, and every other prefix keeps the reply page.
                switch (boardID.Substring(0, 2))
                {
                    case "01": // 일반임
                    case "02": // 공지임
                    case "03": // 1:1
                    case "04": // FAQ
                        pageName = "BOARD_VIEW.aspx"; break;
                }                

                // Format slots: {0} seq, {1} boardID, {2} UserID, {3} UserPW, {4} pageName, {5}
                // replySeq. Only the host differs between the two branches.
                if (!IsRealService)
                {
                    objIe.Navigate(string.Format("http://devmms.alarm.example/APPS/comm/aspx/{4}?SEQ={0}&REPLYSEQ={5}&BOARDID={1}&_USERID={2}&_USERPW={3}", seq, boardID, UserID, UserPW, pageName, replySeq), ref Empty, ref Empty, ref Empty, ref Empty);
                }
                else
                {
                    objIe.Navigate(string.Format("http://mms.alarm.example/APPS/comm/aspx/{4}?SEQ={0}&REPLYSEQ={5}&BOARDID={1}&_USERID={2}&_USERPW={3}", seq, boardID, UserID, UserPW, pageName, replySeq), ref Empty, ref Empty, ref Empty, ref Empty);
                }

                ((SHDocVw.IWebBrowser2)objIe).Width = 800;
                ((SHDocVw.IWebBrowser2)objIe).Height = 650;

                ((SHDocVw.IWebBrowser2)objIe).MenuBar = false;              // 메뉴바 표시 안함
                ((SHDocVw.IWebBrowser2)objIe).ToolBar = 0;                  // 툴바 표시 안함
                ((SHDocVw.IWebBrowser2)objIe).AddressBar = false;           // 주소 표시줄 표시 안함
                ((SHDocVw.IWebBrowser2)objIe).StatusBar = false;            // 상태바 표시 안함
                ((SHDocVw.IWebBrowser2)objIe).Resizable = true;             // 사이즈조절   resizable 
                ((SHDocVw.IWebBrowser2)objIe).Visible = true;
            }     
        }


        /// <summary>
        /// 공지사항 팝업 링크
        /// </summary>
        public static void Link_Notice(string seq, int width, int height)
        {
            SHDocVw.InternetExplorer objIe = new SHDocVw.InternetExplorer();

            object Empty = null;
            // The window is padded beyond the requested content size to allow for browser borders;
            // for example, 600 by 400 opens as 650 by 480.
            objIe.Navigate(string.Format("http://support.alarm.example/ES/notice2.aspx?pseq={0}", seq), ref Empty, ref Empty, ref Empty, ref Empty);
            ((SHDocVw.IWebBrowser2)objIe).Width = width + 50;
            ((SHDocVw.IWebBrowser2)objIe).Height = height + 80;
            ((SHDocVw.IWebBrowser2)objIe).MenuBar = false;              // 메뉴바 표시 안함
            ((SHDocVw.IWebBrowser2)objIe).ToolBar = 0;                  // 툴바 표시 안함
            ((SHDocVw.IWebBrowser2)objIe).AddressBar = false;           // 주소 표시줄 표시 안함
            ((SHDocVw.IWebBrowser2)objIe).StatusBar = false;            // 상태바 표시 안함
            ((SHDocVw.IWebBrowser2)objIe).Resizable = true;             // 사이즈조절   resizable 
            ((SHDocVw.IWebBrowser2)objIe).Visible = true;
        }

        /// <summary>
        /// 알림 띄우기
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="dt"></param>
        public static void ShowAlarm(Form owner, DataTable dt)
        {
            // An empty table shows nothing and also leaves any popup already open in place.
            if (dt.Rows.Count == 0)
            {
                return;
            }

            // Closes the first open Sub_Alarm so that only one popup is visible. The break matters
            // because closing a form changes OpenForms while it is being enumerated.
            foreach (Form form in System.Windows.Forms.Application.OpenForms)
            {
                if (form.Name == "Sub_Alarm")
                {
                    form.Close(); break;
                }
            }

            // owner must be a Main, because otherwise parent is null and reading CurrAlarmCnt
            // throws NullReferenceException.
            Main parent = owner as Main;
            Sub_Alarm alarm = new Sub_Alarm();
           
                alarm.AlarmCnt = string.Format("※금일전체알림:{0}건", parent.CurrAlarmCnt);

                alarm.AlarmTitle = dt.Rows[0]["AL_GB"].ToString();
                // Counts the rows whose AL_KEY_GB differs from the first row's. Example: three
                // rows keyed A, B, A give 1, so the title becomes "<AL_GB> 외 1건". If all rows
                // share A, the title becomes "<AL_GB> 3건", and a single row keeps AL_GB alone.
                int alarmCnt = RequestInt(dt.Compute("count(AL_KEY_GB)", string.Format("AL_KEY_GB <> '{0}' ", dt.Rows[0]["AL_KEY_GB"])), 0);
                alarm.AlarmTitle += (dt.Rows.Count == 1 ? "" : (alarmCnt > 0 ? string.Format(" 외 {0}건", alarmCnt) : string.Format(" {0}건", dt.Rows.Count)));

                // All detail fields, and therefore what the popup opens, come from the first row
                // only.
                alarm.AL_KEY_GB = dt.Rows[0]["AL_KEY_GB"].ToString();
                alarm.AL_KEY = dt.Rows[0]["AL_KEY"].ToString();
                alarm.AL_KEY_SUB = dt.Rows[0]["AL_KEY_SUB"].ToString();
                alarm.AL_KEY_REF = dt.Rows[0]["AL_KEY_REF"].ToString();
                alarm.AL_DATE = dt.Rows[0]["AL_DATE"];
                alarm.AL_GB = dt.Rows[0]["AL_GB"].ToString();
                alarm.AL_WRITER = dt.Rows[0]["AL_WRITER"].ToString();
                alarm.AL_CONTENTS = dt.Rows[0]["AL_CONTENTS"].ToString();

                // Titles from the first three rows, each shortened to 25 characters, fill
                // AlarmMsg1 to AlarmMsg3; later rows change nothing, and the loop stops once i
                // passes 3.
                int i = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    if (i == 0) alarm.AlarmMsg1 = GetShortText(dr["AL_TITLE"], 25);
                    if (i == 1) alarm.AlarmMsg2 = GetShortText(dr["AL_TITLE"], 25);
                    if (i == 2) alarm.AlarmMsg3 = GetShortText(dr["AL_TITLE"], 25);

                    if (i > 3) break;
                    i++;
                }

            alarm.Show(owner);

            // Runs after Show so that Bounds reflects the real size, then places the popup 2
            // pixels from the right edge of the working area, flush with its bottom above the
            // taskbar.
            Rectangle workSize = Screen.PrimaryScreen.WorkingArea;
            int pointX = workSize.Width - alarm.Bounds.Width - 2;
            int pointY = workSize.Height - alarm.Bounds.Height;

            alarm.SetBounds(pointX, pointY, alarm.Size.Width, alarm.Size.Height, BoundsSpecified.Location);
            alarm.BringToFront();
        }

        /// <summary>
        /// 알림 내용
        /// </summary>
        /// <param name="dp"></param>
        public static void ShowAlarmContents(DataPacket dp)
        {
            // Copies the named fields from the packet into a new Sub_Board and blocks in
            // ShowDialog until the user closes it.
            Sub_Board form = new Sub_Board();

            form.GTITLE = dp["GTITLE"].Value.ToString();
            form.TITLE = dp["TITLE"].Value.ToString();
            form.CONTENTS = dp["CONTENTS"].Value.ToString();
            form.USERNAME = dp["USERNAME"].Value.ToString();
            form.KEY = dp["KEY"].Value.ToString();
            form.KEY_GB = dp["KEY_GB"].Value.ToString();
            form.KEY_REF = dp["KEY_REF"].Value.ToString();

            form.ShowDialog();
        }

        #endregion

        #region Public Function ServiceCall

        /// <summary>
        /// 로그인정보 가져오기
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="userPW"></param>
        /// <returns></returns>
        public static string GetLogin(string userID, string userPW)
        {
            // Joins the first row of the first table in the order
            // COMPCODE;COMPNAME;COMPTAG;DEPTCODE;DEPTNAME, so callers split on ';'. With no rows,
            // Rows[0] throws IndexOutOfRangeException.
            using (DataTable dt = WebService.GetLoginInfo(userID, userPW).Tables[0])
            {
                return string.Format("{0};{1};{2};{3};{4}"
                                    , dt.Rows[0]["COMPCODE"]
                                    , dt.Rows[0]["COMPNAME"]
                                    , dt.Rows[0]["COMPTAG"]
                                    , dt.Rows[0]["DEPTCODE"]
                                    , dt.Rows[0]["DEPTNAME"]
                                    );
            }
        }

        /// <summary>
        /// 알림내역 조회
        /// </summary>
        /// <param name="as_date_gb">조회일자</param>
        /// <returns></returns>
        public static DataTable GetAlarmList(int as_date_gb)
        {
            // Each option falls back to "N" when empty, and each key string concatenates its
            // sub-option flags; for example, Opt1_1 to Opt1_4 set to Y, N, Y, N give "YNYN".
            string category = RequestStr(Opt1, "N");
            string categoryKey = RequestStr(Opt1_1, "N") + RequestStr(Opt1_2, "N") + RequestStr(Opt1_3, "N") + RequestStr(Opt1_4, "N");

            string notice = RequestStr(Opt2, "N");
            string noticeKey = RequestStr(Opt2_1, "N") + RequestStr(Opt2_2, "N") + RequestStr(Opt2_3, "N") + RequestStr(Opt2_4, "N");

            string board = RequestStr(Opt3, "N");
            string boardKey = RequestStr(Opt3_1, "N") + RequestStr(Opt3_2, "N") + RequestStr(Opt3_3, "N");

            string masterNotice = RequestStr(Opt4, "N");
            string masterNoticeKey = RequestStr(Opt4_1, "N") + RequestStr(Opt4_2, "N") + RequestStr(Opt4_3, "N") + RequestStr(Opt4_4, "N");

            // Opt1_1 = "Y" adds "01020304" and Opt1_2 = "Y" adds "0506", so both give
            // "010203040506" and neither gives an empty string.
            string user = RequestStr(Opt1_1, "N") == "Y" ? "01020304" : "";
            user += RequestStr(Opt1_2, "N") == "Y" ? "0506" : "";

            using (DataTable dt = WebService.GetAlarmList(CompCode, CompTag, as_date_gb.ToString(), user, category, categoryKey, notice, noticeKey, board, boardKey, masterNotice, masterNoticeKey).Tables[0])
            {
                // When CompTag is "1", the master list is merged into a copy of the service table,
                // because the original is disposed when the using block ends. All other tags
                // return the service table alone.
                if (CompTag == "1")
                {
                    using (var dt1 = dt.Copy())
                    {
                        dt1.Merge(GetMasterAlarmList(as_date_gb));

                        return dt1;
                    }
                }
                else
                {
                    return dt;
                }
            }
        }

        /// <summary>
        /// 본사 알림내역 조회
        /// </summary>
        /// <param name="as_date_gb">조회일자</param>
        /// <returns></returns>
        public static DataTable GetMasterAlarmList(int as_date_gb)
        {
            // The master notice flag is always "Y", and the query is keyed by the cached DeptCode
            // and the caller's date code.
            string masterNotice = "Y";

            using (DataTable dt = WebService.GetMasterAlarmList(CodeHelper.DeptCode, masterNotice, as_date_gb.ToString()).Tables[0])
            {
                return dt;
            }
        }

        /// <summary>
        /// Builds a table of colCnt string columns named col0, col1 and so on, where cell (j, h)
        /// holds h + j. For example, 2 rows by 3 columns give "0,1,2" and "1,2,3".
        /// </summary>
        public static DataTable GetData(int rowCnt, int colCnt)
        {
            DataTable dt = new DataTable();

            for(int i=0; i < colCnt; i++)
                dt.Columns.Add("col" + i.ToString());
            
            for (int j = 0; j < rowCnt; j++)
            {
                DataRow dr = dt.NewRow();

                for (int h = 0; h < colCnt; h++)
                    dr[h] = h + j;

                dt.Rows.Add(dr);
            }

            return dt;
        }
        #endregion

        #region Public AlarmSvr

        /// <summary>
        /// A new Alarm_DAL is created for each call, and its insert result is returned unchanged.
        /// </summary>
        public static int AddAlarmData(DataPacket dp)
        {
            Alarm_DAL dal = new Alarm_DAL();

            return dal.InsertAlarmData(dp); 
        }

        /// <summary>
        /// Like AddAlarmData, this creates a fresh Alarm_DAL for each call and passes the category
        /// filter straight through.
        /// </summary>
        public static DataTable GetAlarmData(string category)
        {
            Alarm_DAL dal = new Alarm_DAL();
            return dal.SelectAlarmData(category);
        }

        #endregion

    }

    /// <summary>
    /// Pairs display text with a value. ToString returns the value, which is what SelectByValue
    /// compares; the text is shown only when the ComboBox's DisplayMember names this property.
    /// </summary>
    public class comboItem
    {
        private string _text;
        private string _value;

        public comboItem(string paramText, string paramValue)
        {
            this._text = paramText;
            this._value = paramValue;
        }

        public string DisplayMember
        {
            get { return this._text; }
            set { this._text = value;}
        }

        public string ValueMember
        {
            get { return this._value; }
            set { this._value = value;}
        }

        public override string ToString()
        {
            return this._value;
        }
    }
}
