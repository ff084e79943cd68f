/*
 * Saves IB parameters from a deep link when they are present; TryGetNickname returns a nickname
 * through an out parameter.
 */
namespace Mobile.Infrastructure.Partner
{
    public interface IMiriNexDeepLinkIBParametersDetector
    {
        void SaveIBParametersFromDeepLinkIfExist(string deepLink);
        bool TryGetNickname(out string nickname);
    }
}
