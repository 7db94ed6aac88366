/*
 * Names storage operation outcomes; Success is zero, the default for unset values.
 */
namespace CloudStorage.Common.StorageProvider
{
    public enum StorageResultTypeEnum
    {
        Success,  
        Unknown,
        NotImplemented,
        ErrorGeneral,
        ErrorValidation,
        ErrorLogin
    }
}
