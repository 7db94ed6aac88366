// Stand-in for Dropbox's SDK and service (see README.md).
namespace Dropbox.Api.Files
{
    public class FileMetadata : Metadata
    {
        public ulong Size { get; internal set; }
    }
}
