/*
 * Turns a raw stack trace into a cleaned, shortened string.
 */
namespace Mobile.ViewModels.Instrumentation.Exceptions
{
    public interface IStackTraceCleaner
    {
        string ClearAndCut(string exceptionStackTrace);
    }
}
