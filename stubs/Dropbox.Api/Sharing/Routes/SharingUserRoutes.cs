// Stand-in for Dropbox's SDK and service (see README.md): a shared link is the stored file's
// file:// address, ending in "?dl=0" as Dropbox's links do.
using System;
using System.Threading.Tasks;

namespace Dropbox.Api.Sharing.Routes
{
    public class SharingUserRoutes
    {
        private readonly StubAccount m_oAccount;

        internal SharingUserRoutes(StubAccount oAccount)
        {
            m_oAccount = oAccount;
        }

        public Task<SharedLinkMetadata> CreateSharedLinkWithSettingsAsync(string path)
        {
            string sFile = m_oAccount.ExistingFile(path);
            return Task.FromResult(new SharedLinkMetadata { Url = new Uri(sFile).AbsoluteUri + "?dl=0" });
        }
    }
}
