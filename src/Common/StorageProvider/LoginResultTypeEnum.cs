/*
 * Names login outcomes; Success is zero, so an unset value reads as Success.
 */
namespace CloudStorage.Common.StorageProvider
{
    public enum LoginResultTypeEnum
    {
        Success,
        ErrorGeneral,
        NotImplemented,
        NotEnabled,
        Requested
    }
}
