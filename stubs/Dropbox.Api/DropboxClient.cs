// Stand-in for Dropbox's SDK and service (see README.md): the client of one account, kept in a
// folder on this machine.
using System;

using Dropbox.Api.Files.Routes;
using Dropbox.Api.Sharing.Routes;
using Dropbox.Api.Users.Routes;

namespace Dropbox.Api
{
    public class DropboxClient : IDisposable
    {
        public UsersUserRoutes Users { get; }
        public FilesUserRoutes Files { get; }
        public SharingUserRoutes Sharing { get; }

        public DropboxClient(string oauth2AccessToken)
        {
            StubAccount oAccount = new StubAccount(oauth2AccessToken);

            Users = new UsersUserRoutes(oAccount);
            Files = new FilesUserRoutes(oAccount);
            Sharing = new SharingUserRoutes(oAccount);
        }

        public void Dispose()
        {
        }
    }
}
