/*
 * Builds absolute deeplinks from an account login with an optional plant id, from a relative link,
 * or with no input at all.
 */
namespace Mobile.ViewModels.Services.Deeplink
{
    public interface IDeeplinkCreator
    {
        string CreateAbsolute(int accountLogin,
                              string plantId = null);

        string CreateAbsolute(string relativeLink);

        string CreateAbsolute();
    }
}
