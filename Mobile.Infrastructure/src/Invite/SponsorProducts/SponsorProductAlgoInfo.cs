/*
 * Presents one automation algorithm as a shareable sponsor product. Its id, title and type label
 * come from the wrapped AlgoInfo, and link building and sharing are handed to the share-link
 * service. Both the URL and sharing depend on whether that service is ready. The constructor
 * forwards the service's readiness changes as Invalidated, so subscribers can re-read Url and
 * CanShare, and Dispose removes that subscription.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Automate;
using Mobile.Domain.Invite.SponsorProducts;
using Mobile.ViewModels.Services;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Invite.SponsorProducts
{
    [Export(InstanceKind.PartialInstance, new Type[] { typeof(ISponsorProductAlgoInfo) })]
    public class SponsorProductAlgoInfo : ISponsorProductAlgoInfo, ISponsorProduct, System.IDisposable
    {
        private readonly AlgoInfo _algoInfo;

        private readonly IUserShareLinkService _userShareLinkService;

        public SponsorProductAlgoInfo(AlgoInfo algoInfo, IUserShareLinkService userShareLinkService)
        {
            _algoInfo = algoInfo;
            _userShareLinkService = userShareLinkService;
            // The service holds this handler, and through it this object, until Dispose
            // unsubscribes.
            _userShareLinkService.IsReadyChanged += RaiseInvalidated;
        }

        public SponsorProductType ProductType => SponsorProductType.Automate;

        public long Id => _algoInfo.AlgorithmId;

        public string ProductName => _algoInfo.LocalTitle;

        public string ProductTypeName
        {
            get
            {
                // Any AlgoType other than the three listed throws, so a new algorithm type needs
                // its own case and localized label here.
                return _algoInfo.Type switch
                {
                    AlgoType.CBot => Mobile.LocalizedStrings.MobileStrings.cBot,
                    AlgoType.Indicator => Mobile.LocalizedStrings.MobileStrings.Indicator,
                    AlgoType.Plugin => Mobile.LocalizedStrings.MobileStrings.Plugin,
                    _ => throw new ArgumentOutOfRangeException("Type"),
                };
            }
        }

        public string Url
        {
            get
            {
                // Returns an empty string rather than asking the service for a link before it is
                // ready; CanShare reports the same readiness.
                if (!_userShareLinkService.IsReady)
                {
                    return string.Empty;
                }
                return _userShareLinkService.GetAutomateUrl(_algoInfo);
            }
        }

        public bool CanShare => _userShareLinkService.IsReady;

        public event Action? Invalidated;

        public Task Share()
        {
            return _userShareLinkService.ShareAutomate(_algoInfo);
        }

        private void RaiseInvalidated()
        {
            this.Invalidated?.Invoke();
        }

        public void Dispose()
        {
            _userShareLinkService.IsReadyChanged -= RaiseInvalidated;
        }
    }
}
