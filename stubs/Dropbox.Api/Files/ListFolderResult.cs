// Stand-in for Dropbox's SDK and service (see README.md).
using System.Collections.Generic;

namespace Dropbox.Api.Files
{
    public class ListFolderResult
    {
        public IList<Metadata> Entries { get; internal set; }
    }
}
