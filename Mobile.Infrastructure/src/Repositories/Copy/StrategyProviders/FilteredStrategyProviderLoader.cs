/*
 * Loads strategy providers for a filtered search through the shared StrategyProviderLoader base
 * and sets IsReady from the copy request status reader. Unlike the favourite loader, it is ready
 * as soon as that status is known at all, not only once it is Loaded. It subscribes to status
 * changes at construction, takes the current value straight away, and unsubscribes on Dispose.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Parameters;
using Mobile.Domain.Time;
using Mobile.Domain.TryResult;
using Mobile.Infrastructure.Copy.StrategyProviders;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IFilteredStrategyProviderLoader))]
    public class FilteredStrategyProviderLoader : StrategyProviderLoader, IFilteredStrategyProviderLoader
    {
        private readonly ICopyAvailableRequestsStatusReader _availableRequestsStatusReader;

        public FilteredStrategyProviderLoader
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
            _availableRequestsStatusReader.StatusChanged += UpdateIsReady;

            // Reads the status once at once, so IsReady is correct even if no StatusChanged event
            // ever fires after construction.
            UpdateIsReady();
        }

        private void UpdateIsReady()
        {
            // Any status other than Unknown counts as ready; for example, Loaded gives true, and
            // so does any other known value.
            IsReady = _availableRequestsStatusReader.Status != AvailableStatus.Unknown;
        }

        public override void Dispose()
        {
            // The subscription is removed before the base Dispose runs, so no status event can set
            // IsReady during teardown.
            _availableRequestsStatusReader.StatusChanged -= UpdateIsReady;

            base.Dispose();
        }
    }
}
