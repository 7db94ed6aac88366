// Stand-in for Dropbox's SDK and service (see README.md): a listed file or folder.
namespace Dropbox.Api.Files
{
    public abstract class Metadata
    {
        public string Name { get; internal set; }
        public string PathDisplay { get; internal set; }

        public bool IsFile
        {
            get { return this is FileMetadata; }
        }

        public bool IsFolder
        {
            get { return this is FolderMetadata; }
        }

        public FileMetadata AsFile
        {
            get { return this as FileMetadata; }
        }
    }
}
