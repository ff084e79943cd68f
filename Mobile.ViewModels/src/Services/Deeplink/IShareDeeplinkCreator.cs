/*
 * Builds an absolute link with the inviter added; the relative part is optional.
 */
namespace Mobile.ViewModels.Services.Deeplink
{
    public interface IShareDeeplinkCreator
    {
        string CreateAbsoluteWithInviter(string relative = "");
    }
}
