/*
 * Loads the user's favourite strategy providers through the shared StrategyProviderLoader base and
 * controls its IsReady flag. That flag follows the copy request status reader and becomes true
 * only once that status is Loaded. It subscribes to status changes when constructed and
 * unsubscribes on Dispose. It is exported as one shared Copy instance, so that single subscription
 * lasts for the lifetime of the container.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Parameters;
using Mobile.Domain.Time;
using Mobile.Domain.TryResult;
using Mobile.Infrastructure.Copy.StrategyProviders;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IFavoriteStrategyProviderLoader))]
    public class FavoriteStrategyProviderLoader : StrategyProviderLoader, IFavoriteStrategyProviderLoader
    {
        private readonly ICopyAvailableRequestsStatusReader _availableRequestsStatusReader;

        public FavoriteStrategyProviderLoader
        (
            ICIdCommunicator cIdCommunicator,
            IStrategyProviderTranslator strategyProviderTranslator,
            ITimeService timeService,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IStrategyProvidersSearchTypeToProtoTypeConverter strategyProvidersSearchTypeToProtoTypeConverter,
            ICopyAvailableRequestsStatusReader availableRequestsStatusReader,
            ICIdLoggedInUserService cIdLoggedInUserService,
            ICopyAccountsRepository copyAccountsRepository
        )
            : base(cIdCommunicator, strategyProviderTranslator, timeService, brokerConfigurationRepository, strategyProvidersSearchTypeToProtoTypeConverter, cIdLoggedInUserService, copyAccountsRepository)
        {
            _availableRequestsStatusReader = availableRequestsStatusReader;
            // Calling UpdateIsReady right after subscribing sets IsReady from the current status,
            // so a status that was already Loaded before construction does not have to wait for a
            // later change event.
            _availableRequestsStatusReader.StatusChanged += UpdateIsReady;

            UpdateIsReady();
        }

        private void UpdateIsReady()
        {
            // Only Loaded counts as ready; Unknown or any other status leaves IsReady false. The
            // filtered loader is stricter about nothing but Unknown.
            IsReady = _availableRequestsStatusReader.Status == AvailableStatus.Loaded;
        }

        public override void Dispose()
        {
            // The handler is removed before the base cleanup, so a status change during disposal
            // cannot set IsReady on an object that is being torn down.
            _availableRequestsStatusReader.StatusChanged -= UpdateIsReady;

            base.Dispose();
        }
    }
}
