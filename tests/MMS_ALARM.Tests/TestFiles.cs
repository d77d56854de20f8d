using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// CodeHelper keeps its settings in static fields, and the forms share Application.OpenForms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MMS_ALARM.Tests
{
    /// <summary>
    /// New folders for the files that a test writes, and answers for the dialogs it opens.
    /// </summary>
    internal static class TestFiles
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "MMS_ALARM.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Every 100 ms, answers each modal window with OK and adds its caption to captions;
        /// Stop() on the timer ends it.
        /// </summary>
        public static Timer AnswerDialogs(List<string> captions)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray())
                {
                    captions.Add(form.Text);
                    form.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Copies the AlarmDatabase.sdf that the build made from AlarmDatabase.sql into a new
        /// folder, and makes that folder |DataDirectory|.
        /// </summary>
        public static void UseNewDatabase()
        {
            string folder = NewFolder();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlarmDatabase.sdf"), Path.Combine(folder, "AlarmDatabase.sdf"));
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
        }
    }
}
