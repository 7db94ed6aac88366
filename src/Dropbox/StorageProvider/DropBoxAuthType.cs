/*
 * Selects the OAuth version; explicit values 1 and 2 leave default zero unmatched.
 */
namespace CloudStorage.Dropbox.StorageProvider
{
    public enum DropboxAuthType
    {
        oAuth1 = 1,
        oAuth2 = 2
    }
}
