using System;
using System.IO;
using NUnit.Framework;

namespace TestDeep
{
    /// <summary>
    /// The program keeps its settings in ~/Deep/Deep.ini; the tests run through the same file,
    /// so it is put back as it was when they end.
    /// </summary>
    [SetUpFixture]
    public class TestSettings
    {
        private static readonly string SettingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Deep", "Deep.ini");

        private byte[] saved;

        /// <summary>Starts a test from the program's default settings.</summary>
        public static void Clear()
        {
            File.Delete(SettingsPath);
        }

        [OneTimeSetUp]
        public void SaveSettings()
        {
            saved = File.Exists(SettingsPath) ? File.ReadAllBytes(SettingsPath) : null;
        }

        [OneTimeTearDown]
        public void RestoreSettings()
        {
            if (saved != null) File.WriteAllBytes(SettingsPath, saved);
            else File.Delete(SettingsPath);
        }
    }
}
