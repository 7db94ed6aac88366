using System;
using System.IO;
using System.Threading.Tasks;

using CloudStorage.Common.Test;
using Xunit;

namespace CloudStorage.Tests
{
    public class Testv2Tests
    {
        [Fact]
        public async Task Test1PrintsTheAccountThenTheRootFolder()
        {
            string sFolder = StubService.OpenAccount("YOUR_DROPBOX_ACCESS_TOKEN",
                "DisplayName=Ann Driver\nGivenName=Ann\nSurname=Driver\nEmail=ann@example.com\nCountry=US\nIsPaired=true\n");
            Directory.CreateDirectory(Path.Combine(sFolder, "Company5"));
            File.WriteAllBytes(Path.Combine(sFolder, "notes.txt"), new byte[12]);
            TextWriter oSaved = Console.Out;
            StringWriter oOutput = new StringWriter();
            Console.SetOut(oOutput);
            try
            {
                await new Testv2().Test1();
            }
            finally
            {
                Console.SetOut(oSaved);
            }

            string sPrinted = oOutput.ToString();
            Assert.Contains("Ann Driver - ann@example.com", sPrinted);
            Assert.Contains("Country       : US", sPrinted);
            Assert.Contains("Is paired     : Yes", sPrinted);
            Assert.Contains("  Surname  : Driver", sPrinted);
            int iFolder = sPrinted.IndexOf("D  Company5/");
            int iFile = sPrinted.IndexOf("F      12 notes.txt");
            Assert.True(iFolder >= 0 && iFile > iFolder, sPrinted);
        }
    }
}
