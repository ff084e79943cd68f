/*
 * Builds a profile URL string from a nickname.
 */
namespace Mobile.Infrastructure.Services
{
    public interface IProfileByNicknameUrlProvider
    {
        string GetUrl(string nickname);
    }
}
