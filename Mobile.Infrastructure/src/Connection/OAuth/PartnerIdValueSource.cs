/*
 * Supplies the partner id as a value source, and OAuthUrlProvider appends it to the sign-in URL.
 * CalculateValue returns the stored PartnerId only after the loader reports ready, and an empty
 * string otherwise. Each change in the loader's readiness calls Invalidate so the value is
 * calculated again.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Partner;
using Mobile.ViewModels.CId.WebView;
using Mobile.Domain.ValueSources;
using Mobile.Infrastructure.Server.Repositories.Social.InviteLinks;

namespace Mobile.Infrastructure.Connection.OAuth
{
    [Export(InstanceKind.SingleInstance, typeof (IPartnerIdValueSource))]
    public class PartnerIdValueSource : ValueSource<string>, IPartnerIdValueSource
    {
        private readonly IMiriNexIBParametersStorage _miriNexIBParametersStorage;
        private readonly ILogger _logger;
        private readonly IPartnerIdLoader _partnerIdLoader;

        public PartnerIdValueSource(IMiriNexIBParametersStorage miriNexIBParametersStorage, IPartnerIdLoader partnerIdLoader)
        {
            _miriNexIBParametersStorage = miriNexIBParametersStorage;
            _logger = LoggerFactory.GetClassLogger(nameof(PartnerIdValueSource));
            _partnerIdLoader = partnerIdLoader;
            _partnerIdLoader.IsReadyChanged += Invalidate;
        }

        protected override string CalculateValue()
        {
            // Before the loader is ready, the result is empty even if storage already holds an id.
            if (!_partnerIdLoader.IsReady)
            {
                return string.Empty;
            }

            _logger.Info($"PartnerId: {_miriNexIBParametersStorage.PartnerId}");

            // An id for which HasChars is false comes back as string.Empty rather than as the
            // stored value.
            if (!_miriNexIBParametersStorage.PartnerId.HasChars())
            {
                return string.Empty;
            }

            return _miriNexIBParametersStorage.PartnerId;
        }
    }
}
