// Stand-in for Dropbox's SDK and service (see README.md).
namespace Dropbox.Api.Sharing
{
    public class SharedLinkMetadata
    {
        public string Url { get; internal set; }
    }
}
