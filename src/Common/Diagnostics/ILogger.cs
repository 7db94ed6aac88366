/*
 * Declares a logging contract whose single method accepts a message string.
 */
namespace CloudStorage.Common.Diagnostics
{
    public interface ILogger
    {
        void Trace(string sMessage);
    }
}
