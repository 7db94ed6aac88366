// Stand-in for Dropbox's SDK and service (see README.md).
namespace Dropbox.Api.Files
{
    public class ThumbnailFormat
    {
        public sealed class Jpeg : ThumbnailFormat
        {
            public static readonly Jpeg Instance = new Jpeg();
        }
    }
}
