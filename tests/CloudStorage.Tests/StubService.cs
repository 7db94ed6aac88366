using System;
using System.IO;

namespace CloudStorage.Tests
{
    /// <summary>
    /// One temporary DROPBOX_STUB_ROOT for the whole test run; each test opens its own account.
    /// </summary>
    internal static class StubService
    {
        internal static readonly string Root = CreateRoot();

        private static string CreateRoot()
        {
            string sRoot = Path.Combine(Path.GetTempPath(), "cloudstorage-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sRoot);
            Environment.SetEnvironmentVariable("DROPBOX_STUB_ROOT", sRoot);
            return sRoot;
        }

        internal static string OpenAccount(string sToken, string sDetails)
        {
            File.WriteAllText(Path.Combine(Root, sToken + ".account"), sDetails);
            return Directory.CreateDirectory(Path.Combine(Root, sToken)).FullName;
        }
    }
}
