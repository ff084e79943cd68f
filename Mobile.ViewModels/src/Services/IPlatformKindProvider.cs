/*
 * Platform flags for Android, iOS, iOS 13 and above, and Mac, plus three request-specific platform
 * strings.
 */
namespace Mobile.ViewModels.Services
{
    public interface IPlatformKindProvider
    {
        bool IsAndroid { get; }

        bool IsIos { get; }

        bool IsIos13OrAbove { get; }

        bool IsMac { get; }

        string GetStringForGetRequest();

        string GetStringForAutomateRequest();

        string GetStringForSessionDataRequest();
    }
}
