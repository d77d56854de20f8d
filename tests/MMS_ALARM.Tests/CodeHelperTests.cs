/*
 * Checks CodeHelper's small helpers on fixed inputs: parsing with defaults, text shortening and
 * HTML stripping, DataTable building, combo box selection, message boxes, the autostart registry
 * value, and XML reading. The message box test needs TestFiles.AnswerDialogs to close each modal
 * box, since each call waits for an answer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MMS_ALARM.Tests
{
    public class CodeHelperTests
    {
        [Fact]
        public void RequestHelpers_FallBackToTheirDefaults()
        {
            Assert.Equal("N", CodeHelper.RequestStr("  ", "N"));
            Assert.Equal("N", CodeHelper.RequestStr(null, "N"));
            // A text that is not blank is kept, but its single quote is removed.
            Assert.Equal("Ob rien", CodeHelper.RequestStr("O'b rien", "N"));
            Assert.Equal(12, CodeHelper.RequestInt("12", 5));
            Assert.Equal(5, CodeHelper.RequestInt("", 5));
            Assert.Equal(1.5, CodeHelper.RequestDouble("x", 1.5));
            Assert.Equal("", CodeHelper.RequestNullStr(DBNull.Value));
        }

        [Fact]
        public void TextHelpers_ShortenKeepLinesAndDropHtml()
        {
            // With a limit of 5, eight characters stay whole, which is the length "12345..." would
            // have, and nine characters are cut.
            Assert.Equal("12345678", CodeHelper.GetShortText("12345678", 5));
            Assert.Equal("12345...", CodeHelper.GetShortText("123456789", 5));
            Assert.Equal("a\r\nb", CodeHelper.GetEnterVal("a\\r\\nb"));
            // Tags are removed even where a tag spans a line break, and &nbsp; leaves no space
            // between the words.
            Assert.Equal("굵게보기", CodeHelper.GetHtmltoText("<b>굵게</b>&nbsp;<a\nhref='x'>보기</a>"));
        }

        [Fact]
        public void TableHelpers_ConvertRowsAndMakeData()
        {
            DataTable dt = CodeHelper.GetData(3, 2);
            Assert.Equal("3", dt.Rows[2]["col1"]);

            // col0 is compared as text, and two of the three rows are expected to pass.
            DataTable converted = CodeHelper.ConvertDataTable(dt.Select("col0 > '0'"));
            Assert.Equal(2, converted.Rows.Count);
            Assert.Null(CodeHelper.ConvertDataTable(new DataRow[0]));
        }

        [Fact]
        public void SelectByValue_PicksTheItemOfTheValue_ElseTheFirst()
        {
            ComboBox combo = new ComboBox();
            combo.Items.Add(new comboItem("주문", "01"));
            combo.Items.Add(new comboItem("배송", "02"));

            // A value that no item has selects index 0 rather than leaving the box unselected.
            CodeHelper.SelectByValue(combo, "99");
            Assert.Equal(0, combo.SelectedIndex);
            CodeHelper.SelectByValue(combo, "02");
            Assert.Equal("배송", ((comboItem)combo.SelectedItem).DisplayMember);
        }

        [Fact]
        public void MessageBoxes_ShowTheirCaptions_AndGiveTheAnswer()
        {
            List<string> captions = new List<string>();
            Timer timer = TestFiles.AnswerDialogs(captions);

            Assert.Equal(DialogResult.OK, CodeHelper.Confirm("저장할까요?"));
            CodeHelper.ErrMsg("오류");
            CodeHelper.WarningMsg("주의");
            CodeHelper.Msg("완료");
            // The timer is stopped before the assertion so nothing else gets answered; the
            // captions arrive in call order.
            timer.Stop();

            Assert.Equal(new[] { "확인!", "Error", "주의!", "확인!" }, captions);
        }

        [Fact]
        public void AutoStart_IsRegisteredWithTheUpdaterOfTheProgramFolder_AndRemoved()
        {
            // Writes to the current user's Run key; AutoStartDel below removes the value again.
            CodeHelper.AutoStartReg();
            Assert.True(CodeHelper.isAutoStart());
            string value = (string)Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").GetValue("MMSAlarm");
            Assert.Equal(Path.Combine(Application.StartupPath, "MMSUpdater.exe"), value);

            CodeHelper.AutoStartDel();
            Assert.False(CodeHelper.isAutoStart());
        }

        [Fact]
        public void GetXMLByDataSet_ReadsTheTablesOfAnAddress()
        {
            string path = Path.Combine(TestFiles.NewFolder(), "category.xml");
            File.WriteAllText(path, "<?xml version=\"1.0\"?><ROOT><CATEGORY><CODE>01</CODE></CATEGORY><CATEGORY><CODE>02</CODE></CATEGORY></ROOT>");

            DataSet ds = CodeHelper.GetXMLByDataSet(path);

            Assert.Equal("02", ds.Tables["CATEGORY"].Rows[1]["CODE"]);
        }
    }
}
