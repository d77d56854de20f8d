/*
 * Sets CodeHelper's user and config settings against a new config.ini and reads the file back with
 * a second IniFile. It covers overwrites, absent keys, sections and files, and the stored
 * password.
 */
using System.IO;
using System.Reflection;
using Xunit;

namespace MMS_ALARM.Tests
{
    public class IniFileTests
    {
        [Fact]
        public void CodeHelperSettings_AreWrittenToConfigIni_AndReadBack()
        {
            string path = Path.Combine(TestFiles.NewFolder(), "config.ini");
            CodeHelper.IniFileClass = new IniFile(path);

            CodeHelper.UserID = "lee";
            CodeHelper.AlarmTimer = "10";
            CodeHelper.Opt1 = "Y";
            // A second write of UserID replaces the first, so only one $USERID line is expected.
            CodeHelper.UserID = "kim";
            CodeHelper.UserPW = "kim1234";

            IniFile ini = new IniFile(path);
            Assert.Equal("kim", ini.IniReadValue("MMS_ALARM_USERINFO", "$USERID"));
            Assert.Equal("10", ini.IniReadValue("MMS_ALARM_CONFIG", "$TIMER"));
            Assert.Equal("Y", ini.IniReadValue("MMS_ALARM_CONFIG", "$OPT1"));
            // A key, section or file that is absent reads as an empty string.
            Assert.Equal("", ini.IniReadValue("MMS_ALARM_CONFIG", "$OPT2"));
            Assert.Equal("", ini.IniReadValue("NO_SECTION", "$USERID"));
            Assert.Equal("", new IniFile(path + ".missing").IniReadValue("MMS_ALARM_USERINFO", "$USERID"));
            Assert.Single(File.ReadAllLines(path), line => line.StartsWith("$USERID"));

            // The password is stored encrypted, and a new start reads it back, as it reads an
            // unencrypted one of an older config.ini.
            Assert.DoesNotContain("kim1234", File.ReadAllText(path));
            FieldInfo cachedPW = typeof(CodeHelper).GetField("_UserPW", BindingFlags.NonPublic | BindingFlags.Static);
            // Clearing the static _UserPW field makes the next UserPW read go to the file instead
            // of the cached value.
            cachedPW.SetValue(null, null);
            Assert.Equal("kim1234", CodeHelper.UserPW);
            foreach (string plainPW in new[] { "lee1234", "park1234" })
            {
                ini.IniWriteValue("MMS_ALARM_USERINFO", "$USERPW", plainPW);
                cachedPW.SetValue(null, null);
                Assert.Equal(plainPW, CodeHelper.UserPW);
            }
        }
    }
}
