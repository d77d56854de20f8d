using System;
using System.IO;
using Xunit;

// CodeHelper keeps its settings in static fields, and the forms share Application.OpenForms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MMS_ALARM.Tests
{
    /// <summary>
    /// New folders for the files that a test writes.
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
