// Stand-in for Dropbox's SDK and service (see README.md).
namespace Dropbox.Api.Files
{
    public class DeleteResult
    {
        public Metadata Metadata { get; internal set; }
    }
}
