/*
 * Names five thumbnail sizes, implicitly numbered zero to four in declaration order.
 */
namespace CloudStorage.Dropbox.StorageProvider
{
    public enum DropboxThumbnailSize
    {
        Small,
        Medium,
        Large,
        ExtraLarge,
        ExtraLarge2
    }
}
