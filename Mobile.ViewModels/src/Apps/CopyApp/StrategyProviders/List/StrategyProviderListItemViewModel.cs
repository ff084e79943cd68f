/*
 * Wraps one strategy provider as a list row and keeps its favourite state, chart period and toggle
 * command in step with three event sources: the provider's IsFavoriteChanged, the filter storage's
 * SettingsChanged and the favourites service's IsReadyChanged. The constructor subscribes to all
 * three, and Dispose removes the same three handlers. The private cancellation token links the
 * favourite toggle to Dispose. A toggle in flight checks the token after its await, so it does not
 * touch the row once teardown has started. IsFavorite is a cached value that is re-read from the
 * provider either when the provider raises its event or after a toggle completes.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Core.Container.Attributes;
using Core.Container;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Extensions;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>
    /// One row in the strategy provider list. It offers a favourite toggle, share, navigation to
    /// details, and a return chart whose period follows the filter settings.
    /// </summary>
    [Export(InstanceKind.PerAppInstance, "Copy", typeof(IStrategyProviderListItemViewModel))]
    public class StrategyProviderListItemViewModel : ViewModel, IStrategyProviderListItemViewModel
    {
        /// <summary>
        /// Static, so every row shares one logger. It is used only to report a repeated Dispose.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StrategyProviderListItemViewModel));

        /// <summary>
        /// Created per row. Its PublicToken goes to the favourites service. Cancel and IsCanceled
        /// are used by Dispose and ToggleIsFavoriteStatus.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IFavoriteStrategyProvidersService _favoriteStrategyProvidersService;
        private readonly ICalculatedField<bool> _isFavoriteField;
        private readonly INavigationService _navigationService;
        private readonly IStrategyProvider _strategyProvider;
        private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;
        private readonly IStrategyProviderShareLinkService _strategyProviderShareLinkService;
        /// <summary>
        /// Set only by Dispose and read only there. Other members don't check it.
        /// </summary>
        private bool _disposed;

        public StrategyProviderListItemViewModel(
            [NotNull] IStrategyProvider strategyProvider,
            bool isOnFavoritesList,
            [NotNull] IRoiChartViewModelFactory roiChartViewModelFactory,
            [NotNull] IFactory<IStrategyProvider, IStrategyProviderMainDetailsViewModel> strategyProviderMainDetailsViewModelFactory,
            [NotNull] IMobileRelayCommandFactory mobileRelayCommandFactory,
            [NotNull] IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            [NotNull] IStrategyProviderShareLinkService strategyProviderShareLinkService,
            [NotNull] INavigationCommandFactory navigationCommandFactory,
            [NotNull] INavigationService navigationService,
            [NotNull] IFavoriteStrategyProvidersService favoriteStrategyProvidersService,
            [NotNull] IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage,
            [NotNull] IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            // Copied once from the provider so the list can identify the row without going through
            // the provider.
            Id = strategyProvider.Id;
            _strategyProvider = strategyProvider;
            // Fixed at creation. It does not follow later IsFavorite changes.
            IsOnFavoritesList = isOnFavoritesList;
            _strategyProviderShareLinkService = strategyProviderShareLinkService;
            _navigationService = navigationService;
            _favoriteStrategyProvidersService = favoriteStrategyProvidersService;
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _cancellationToken = privateCancellationTokenFactory.Create();
            _strategyProvider.IsFavoriteChanged += OnIsFavoriteStatusChanged;

            // The chart starts with the period from the current filter settings. Later changes
            // arrive through SettingsChanged and are set on the chart.
            RoiChartViewModel = roiChartViewModelFactory.CreateStrategyProviderRoiChartViewModel(_strategyProvider, GetStatisticPeriod());
            MainDetailsViewModel = strategyProviderMainDetailsViewModelFactory.Create(_strategyProvider);
            // Caches _strategyProvider.IsFavorite. The value is re-read only when Refresh runs,
            // either from OnIsFavoriteStatusChanged or after a toggle.
            _isFavoriteField = CalculatedFields.CreateCalculatedField(this, nameof(IsFavorite), () => _strategyProvider.IsFavorite);
            ShareCommand = mobileRelayCommandFactory.Create(ShareLink, true);
            // The toggle is enabled only while the favourites service is ready. IsReadyChanged
            // makes the command re-check this.
            ToggleIsFavoriteStatusCommand = asyncMobileRelayCommandFactory.Create(ToggleIsFavoriteStatus, () => _favoriteStrategyProvidersService.IsReady, true);
            ShowDetailsCommand = navigationCommandFactory.Create(ShowStrategyProviderDetails);
            // Dispose removes this handler and the one below. Without that, the storage and the
            // service would keep calling into this row and its disposed chart.
            _strategyProvidersFilterSettingsStorage.SettingsChanged += OnStrategyProvidersFilterSettingsStorageSettingsChanged;
            _favoriteStrategyProvidersService.IsReadyChanged += OnFavoriteStrategyProvidersServiceIsReadyChanged;
        }

        public long Id { get; }
        public bool IsFavorite => _isFavoriteField.Value;
        public bool IsOnFavoritesList { get; }
        public IRoiChartViewModel RoiChartViewModel { get; }
        public IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }
        public IMobileCommand ShareCommand { get; }
        public IMobileCommand ToggleIsFavoriteStatusCommand { get; }
        public IMobileCommand ShowDetailsCommand { get; }

        private void OnFavoriteStrategyProvidersServiceIsReadyChanged()
        {
            // Makes the command call its can-execute delegate again, which reads
            // _favoriteStrategyProvidersService.IsReady.
            ToggleIsFavoriteStatusCommand.RaiseCanExecuteChanged();
        }

        private StrategyRoiPeriod GetStatisticPeriod()
        {
            return _strategyProvidersFilterSettingsStorage.CurrentSettings.RoiPeriod;
        }

        private void OnStrategyProvidersFilterSettingsStorageSettingsChanged()
        {
            // Runs on every settings change, not only on period changes. For example, when only
            // SearchText changes through ApplySettings, each row still sets its chart to the same
            // RoiPeriod.
            RoiChartViewModel.StrategyRoiPeriod = GetStatisticPeriod();
        }

        private void OnIsFavoriteStatusChanged()
        {
            // Re-reads _strategyProvider.IsFavorite so bindings to IsFavorite see the provider's
            // new state.
            _isFavoriteField.Refresh();
        }

        private async Task ToggleIsFavoriteStatus()
        {
            // The provider is toggled through the service, not directly, and the call is passed
            // this row's token. A refresh can run twice if the provider event has already fired,
            // but both reads return the provider's current value.
            await _favoriteStrategyProvidersService.ToggleIsFavorite(_strategyProvider, _cancellationToken.PublicToken).HandleCancellation();

            // Dispose cancels this token. If the item was disposed while the toggle was awaited,
            // the field is not refreshed.
            if (_cancellationToken.IsCanceled)
            {
                return;
            }

            // Reached only while the row is still alive. It picks up the result even if the
            // provider raised no IsFavoriteChanged.
            _isFavoriteField.Refresh();
        }

        private void ShareLink()
        {
            _strategyProviderShareLinkService.Share(_strategyProvider);
        }

        private void ShowStrategyProviderDetails()
        {
            // Only the provider's Id is passed to the details screen, wrapped in its parameters
            // object.
            _navigationService.Push(typeof(StrategyProviderDetailsTabbedViewModel), StrategyProviderDetailsTabbedViewModelParameters.Create(_strategyProvider.Id));
        }

        public void Dispose()
        {
            // Dispose is expected only once. A second call logs an error and returns without
            // unsubscribing or disposing the commands and chart again.
            if (_disposed)
            {
                _logger.Error("CTXM-9487 Double dispose is prohibited for " + GetType().Name);
                return;
            }

            // Set before any teardown step, so a nested Dispose call made during teardown hits the
            // guard.
            _disposed = true;
            _favoriteStrategyProvidersService.IsReadyChanged -= OnFavoriteStrategyProvidersServiceIsReadyChanged;
            _strategyProvidersFilterSettingsStorage.SettingsChanged -= OnStrategyProvidersFilterSettingsStorageSettingsChanged;
            _strategyProvider.IsFavoriteChanged -= OnIsFavoriteStatusChanged;
            // Cancelled before the commands are disposed, so an in-flight favourite toggle skips
            // its refresh when it resumes.
            _cancellationToken.Cancel();
            ShareCommand.Dispose();
            ShowDetailsCommand.Dispose();
            RoiChartViewModel.Dispose();
            MainDetailsViewModel.Dispose();
            // The toggle command is disposed last, after its token has been cancelled.
            ToggleIsFavoriteStatusCommand.Dispose();
        }
    }
}
