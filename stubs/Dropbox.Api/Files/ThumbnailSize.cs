// Stand-in for Dropbox's SDK and service (see README.md): the box a thumbnail must fit in.
namespace Dropbox.Api.Files
{
    public class ThumbnailSize
    {
        internal int Width { get; }
        internal int Height { get; }

        private ThumbnailSize(int iWidth, int iHeight)
        {
            Width = iWidth;
            Height = iHeight;
        }

        public sealed class W32h32 : ThumbnailSize
        {
            public static readonly W32h32 Instance = new W32h32();
            private W32h32() : base(32, 32) { }
        }

        public sealed class W64h64 : ThumbnailSize
        {
            public static readonly W64h64 Instance = new W64h64();
            private W64h64() : base(64, 64) { }
        }

        public sealed class W128h128 : ThumbnailSize
        {
            public static readonly W128h128 Instance = new W128h128();
            private W128h128() : base(128, 128) { }
        }

        public sealed class W640h480 : ThumbnailSize
        {
            public static readonly W640h480 Instance = new W640h480();
            private W640h480() : base(640, 480) { }
        }

        public sealed class W1024h768 : ThumbnailSize
        {
            public static readonly W1024h768 Instance = new W1024h768();
            private W1024h768() : base(1024, 768) { }
        }
    }
}
