/*
 * Returns a URL wrapped with a QR parameter.
 */
namespace Mobile.ViewModels.Services
{
    public interface IQrLinkWrapper
    {
        string WrapLinkWithQrParameter(string url);
    }
}
