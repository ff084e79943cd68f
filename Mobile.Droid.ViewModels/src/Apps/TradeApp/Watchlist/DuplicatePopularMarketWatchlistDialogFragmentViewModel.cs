/*
 * Dialog view model that lets the user copy a read-only popular-markets watchlist into a new,
 * named watchlist. Submit is enabled only when a name is entered and four repositories and
 * services all report ready. Readiness events and name edits re-raise the submit command's
 * CanExecuteChanged. On submit, the popular-market symbols are merged with the extra symbols and a
 * watchlist is created under the account's broker. The new watchlist then becomes current and a
 * duplication notification is raised. Dispose must undo every subscription made in the
 * constructor.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Promises;
using Mobile.Domain.Watchlist;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist
{
    public class DuplicatePopularMarketWatchlistDialogFragmentViewModel
        : SimpleDialogViewModelBase, IDuplicatePopularMarketWatchlistDialogFragmentViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DuplicatePopularMarketWatchlistDialogFragmentViewModel));

        private readonly ITradingAccountInfoRepository _accountInfoRepository;

        /// <summary>
        /// Extra symbol names that are merged into the copied watchlist on submit.
        /// </summary>
        private readonly AdditionalSymbols _additionalSymbols;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly ICalculatedField<string> _descriptionField;
        private readonly IMobileThreadSafeField<string> _nameField;
        private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;
        /// <summary>
        /// Stored in a field so that the same listener instance can be removed from all three
        /// events in Dispose.
        /// </summary>
        private readonly IsReadyChangedEventListener _raiseSubmitCanExecuteChangedEventListener;
        private readonly IWatchlistDuplicatedNotificationService _watchlistDuplicatedNotificationService;
        private readonly IWatchlistManagerService _watchlistManagerService;

        public DuplicatePopularMarketWatchlistDialogFragmentViewModel(
            AdditionalSymbols additionalSymbols,
            IAsyncMobileRelayCommandFactory mobileRelayCommandFactory,
            INavigationService navigationService,
            IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
            IWatchlistManagerService watchlistManagerService,
            ICurrentWatchlistRepository currentWatchlistRepository,
            IWatchlistDuplicatedNotificationService watchlistDuplicatedNotificationService,
            ITradingAccountInfoRepository accountInfoRepository) : base(mobileRelayCommandFactory, navigationService)
        {
            _additionalSymbols = additionalSymbols;
            _popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
            _watchlistManagerService = watchlistManagerService;
            _currentWatchlistRepository = currentWatchlistRepository;
            _watchlistDuplicatedNotificationService = watchlistDuplicatedNotificationService;
            _accountInfoRepository = accountInfoRepository;
            // Every change to Name goes through this field, and its callback makes the submit
            // command ask CanSubmit again.
            _nameField = MobileThreadSafeFields.CreateMutable<string>(this, () =>
            {
                SubmitCommand.RaiseCanExecuteChanged();
            });
            // The repository fields must already be assigned here, because the initial value is
            // computed at once with CalculateDescription.
            _descriptionField = CalculatedFields.CreateCalculatedField(this, nameof(Description), CalculateDescription, CalculateDescription());
            _raiseSubmitCanExecuteChangedEventListener = new IsReadyChangedEventListener(RaiseSubmitCanExecuteChanged);

            // The popular-markets repository exposes a plain event, not a listener-based one, so
            // it gets its own handler, which also refreshes the description.
            _popularMarketsWatchlistRepository.IsReadyChanged += OnPopularMarketsWatchlistRepositoryIsReadyChanged;
            _watchlistManagerService.IsReadyChangedEvent.AddListener(_raiseSubmitCanExecuteChangedEventListener, true);
            _currentWatchlistRepository.IsReadyChangedEvent.AddListener(_raiseSubmitCanExecuteChangedEventListener, true);
            _accountInfoRepository.IsReadyChangedEvent.AddListener(_raiseSubmitCanExecuteChangedEventListener, true);
        }

        public override string AnalyticScreenId => nameof(DuplicatePopularMarketWatchlistDialogFragmentViewModel);

        public string Description => _descriptionField.Value;

        public string Name
        {
            get => _nameField.Get();
            set => _nameField.Set(value);
        }

        public override string Title => MobileStrings.DuplicatePopularMarketWatchlistDialogView_ThisWatchlistIsReadOnly;

        /// <summary>
        /// Shared by the three listener-based ready events; the provider argument is ignored.
        /// </summary>
        private void RaiseSubmitCanExecuteChanged(IReadyStatusProvider obj)
        {
            SubmitCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The description depends on this repository's model, so it is recalculated here before
        /// submit availability is rechecked.
        /// </summary>
        private void OnPopularMarketsWatchlistRepositoryIsReadyChanged()
        {
            _descriptionField.Refresh();
            SubmitCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Returns an empty string until the repository is ready and has a model; after that the
        /// localized text carries the watchlist's name.
        /// </summary>
        private string CalculateDescription()
        {
            if (!_popularMarketsWatchlistRepository.IsReady ||
                _popularMarketsWatchlistRepository.WatchlistModel == null)
                return string.Empty;
            return string.Format(MobileStrings.DuplicatePopularMarketWatchlistDialogViewModel_WatchlistIsReadOnlyAndCannotBeModified,
                _popularMarketsWatchlistRepository.WatchlistModel.Name);
        }

        /// <summary>
        /// All five conditions must hold; a single repository that is not ready keeps Submit
        /// disabled.
        /// </summary>
        protected override bool CanSubmit()
        {
            return Name.HasChars() &&
                   _popularMarketsWatchlistRepository.IsReady &&
                   _watchlistManagerService.IsReady &&
                   _currentWatchlistRepository.IsReady &&
                   _accountInfoRepository.IsReady;
        }

        protected override void OnCancel()
        {
        }

        protected override async Task OnSubmit()
        {
            // Without a broker name no watchlist is created and nothing is logged, so the dialog
            // submit has no effect.
            if (_accountInfoRepository.TradingAccountInfo.BrokerName != null)
            {
                // Concat keeps the order and Distinct keeps the first occurrence. For example,
                // model symbols A, B plus additional B, C give A, B, C.
                var symbolNames = _popularMarketsWatchlistRepository
                    .WatchlistModel
                    .Symbols
                    .Concat(_additionalSymbols.SymbolNames)
                    .Distinct()
                    .ToArray();
                var result = await _watchlistManagerService
                    .CreateWatchlist(
                        Name,
                        _accountInfoRepository.TradingAccountInfo.BrokerName,
                        symbolNames);
                // On failure the current watchlist is left as it was and no notification is
                // raised.
                if (!result.Succeed)
                {
                    _logger.Info("Duplication failed! Entered name value: " + Name + ", " +
                                 $"createResult succeed status: {result.Succeed}" +
                                 $"popularMarketsWatchlistRepository is ready: {_popularMarketsWatchlistRepository.IsReady}, " +
                                 $"watchlistManagerService is ready: {_watchlistManagerService.IsReady}, " +
                                 $"currentWatchlistRepository is ready: {_currentWatchlistRepository.IsReady}.");
                    return;
                }

                _logger.Info($"Successful duplication. Setting current watchlist to {result.Value}");
                // The new watchlist becomes current before listeners hear of the duplication
                // through RaiseDuplicated.
                _currentWatchlistRepository.Current = result.Value;
                _watchlistDuplicatedNotificationService.RaiseDuplicated();
            }
        }

        /// <summary>
        /// Reverses each subscription made in the constructor, then disposes the name field, before
        /// base cleanup runs.
        /// </summary>
        public override void Dispose()
        {
            _popularMarketsWatchlistRepository.IsReadyChanged -=
                OnPopularMarketsWatchlistRepositoryIsReadyChanged;
            _watchlistManagerService.IsReadyChangedEvent.RemoveListener(_raiseSubmitCanExecuteChangedEventListener);
            _currentWatchlistRepository.IsReadyChangedEvent.RemoveListener(_raiseSubmitCanExecuteChangedEventListener);
            _accountInfoRepository.IsReadyChangedEvent.RemoveListener(_raiseSubmitCanExecuteChangedEventListener);
            _nameField.Dispose();
            base.Dispose();
        }
    }
}
