using System.IO;

using CloudStorage.Common.FileSystem;
using Xunit;

namespace CloudStorage.Tests
{
    public class CloudFileTests
    {
        [Fact]
        public void LoadsAFileAndSavesItAgain()
        {
            string sSource = Path.GetTempFileName();
            string sCopy = Path.GetTempFileName();
            File.WriteAllBytes(sSource, new byte[] { 1, 2, 3 });

            CloudFile oFile = new CloudFile(sSource);

            Assert.Equal(3, oFile.Length);
            Assert.True(oFile.SaveFile(sCopy));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(sCopy));
        }

        [Fact]
        public void MissingFileGivesFalse()
        {
            Assert.False(new CloudFile().LoadFile(Path.Combine(Path.GetTempPath(), "no-such-dir", "no-such-file")));
        }

        [Fact]
        public void SavingWithNoBytesKeepsTheExistingFile()
        {
            string sExisting = Path.GetTempFileName();
            File.WriteAllBytes(sExisting, new byte[] { 1, 2, 3 });

            Assert.False(new CloudFile().SaveFile(sExisting));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(sExisting));
        }
    }
}
