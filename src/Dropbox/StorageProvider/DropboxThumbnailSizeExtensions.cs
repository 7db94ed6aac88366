/*
 * Translates this library's DropboxThumbnailSize values into the Dropbox SDK's ThumbnailSize
 * singletons through the ConvertToNative extension method, so callers can pass their own size
 * choice straight to SDK thumbnail requests.
 */
using Dropbox.Api;
using Dropbox.Api.Files;

namespace CloudStorage.Dropbox.StorageProvider
{
    public static class DropboxThumbnailSizeExtensions
    {
        /// <summary>
        /// Converts to the native thumbnail size.
        /// </summary>
        /// <param name="eThumbnailSize">Size of the thumbnail.</param>
        /// <returns>ThumbnailSize.</returns>
        public static ThumbnailSize ConvertToNative(this DropboxThumbnailSize eThumbnailSize)
        {
            // Starts at 64x64 so that any value no case matches, such as an out-of-range cast
            // integer, falls back to the same size as Medium.
            ThumbnailSize oReturn = ThumbnailSize.W64h64.Instance;

            // Each case reuses the SDK's shared Instance; for example, Large yields 128x128 and
            // ExtraLarge2 yields 1024x768.
            switch(eThumbnailSize)
            {
                case DropboxThumbnailSize.Small:
                    {
                        oReturn = ThumbnailSize.W32h32.Instance;
                        break;
                    }
                case DropboxThumbnailSize.Medium:
                    {
                        oReturn = ThumbnailSize.W64h64.Instance;
                        break;
                    }
                case DropboxThumbnailSize.Large:
                    {
                        oReturn = ThumbnailSize.W128h128.Instance;
                        break;
                    }
                case DropboxThumbnailSize.ExtraLarge:
                    {
                        oReturn = ThumbnailSize.W640h480.Instance;
                        break;
                    }
                case DropboxThumbnailSize.ExtraLarge2:
                    {
                        oReturn = ThumbnailSize.W1024h768.Instance;
                        break;
                    }
            }

            return oReturn;
        }
    }
}
