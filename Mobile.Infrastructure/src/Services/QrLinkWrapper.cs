/*
 * Marks a link as opened from a QR code by adding the parameter qr=1 through the URL parameter
 * service.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, new[] { typeof(IQrLinkWrapper) })]
    public class QrLinkWrapper : IQrLinkWrapper
    {
        public const string QrParameterKey = "qr";
        public const string QrParameterValue = "1";
        private readonly IAddParametersToUrlServiceIfNeeded _addParametersToUrlServiceIfNeeded;

        public QrLinkWrapper(IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded)
        {
            _addParametersToUrlServiceIfNeeded = addParametersToUrlServiceIfNeeded;
        }

        public string WrapLinkWithQrParameter(string url)
        {
            // Uses the variant that does not trim the URL, so the rest of the link is kept as
            // given and only the (qr, 1) pair is added.
            return _addParametersToUrlServiceIfNeeded.AddParametersWithoutTrimmingUrl(url, (QrParameterKey, QrParameterValue));
        }
    }
}
