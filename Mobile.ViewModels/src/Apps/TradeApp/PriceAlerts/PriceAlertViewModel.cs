/*
 * A single price alert row: the alert's price, formatted price and condition text are calculated
 * fields that are refreshed when the alert raises Updated or the condition calculator clears its
 * cache. Once the symbol repository is ready, either at construction or later through its Ready
 * event, the symbol is looked up by the alert's symbol name. A successful lookup stores the
 * symbol, reformats the price with the symbol's digits and swaps in a live symbol status; a failed
 * one falls back to an unknown status. Commands remove the alert and track analytics, or switch
 * the tablet full-screen chart to the resolved symbol. Dispose unhooks events, cancels a pending
 * lookup and disposes the status and commands, and it logs an error instead on a second call.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
	[Export(InstanceKind.Instance, new[] { typeof(IPriceAlertViewModel), typeof(PriceAlertViewModel) })]
	public sealed class PriceAlertViewModel : ViewModel, IPriceAlertViewModel
	{
		private readonly IAnalyticService _analyticService;
		// Cancelled in Dispose so that an in-flight symbol lookup started by
		// StartToUpdateSymbolRelatedProperties stops once the row is gone.
		private readonly IPrivateCancellationToken _cancellationToken;
		private readonly ICalculatedField<string> _conditionString;
		private readonly IConditionStringCalculator _conditionStringCalculator;
		private readonly ICalculatedField<decimal> _price;
		private readonly IPriceAlertService _priceAlertService;
		private readonly ICalculatedField<string> _priceString;
		private readonly ISymbolRepository _symbolRepository;
		private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
		private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PriceAlertViewModel));
        
		private bool _disposed;
		// Null until a lookup succeeds, and reset to null when one fails; CalculatePriceString and
		// SelectSymbol both branch on it.
		private ISymbol _symbolModel;
		private IThreadSafeValueSourceViewModel<ISymbolStatus> _symbolStatus;

		public PriceAlertViewModel(IPriceAlert priceAlert, IPriceAlertService priceAlertService,
			ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory, ISymbolRepository symbolRepository,
			IConditionStringCalculator conditionStringCalculator,
			IAnalyticService analyticService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory, ITabletFullScreenChartContext tabletFullScreenChartContext)
		{
			_priceAlertService = priceAlertService;
			_symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
			_symbolRepository = symbolRepository;
			_conditionStringCalculator = conditionStringCalculator;
			_analyticService = analyticService;
			_tabletFullScreenChartContext = tabletFullScreenChartContext;

			PriceAlert = priceAlert;
			SymbolName = PriceAlert.SymbolName;

			_price = this.CreateCalculatedField("Price", () => PriceAlert.Price);
			_conditionString = this.CreateCalculatedField("ConditionString", () =>
				conditionStringCalculator.GetConditionString(PriceAlert.QuoteType, PriceAlert.ConditionType));
			_priceString = this.CreateCalculatedField("PriceString", CalculatePriceString);
			// Written to the backing field rather than through the SymbolStatus setter, because
			// the setter disposes the current value and there is none yet.
			_symbolStatus = CreateThreadSafeUnknownSymbolStatusViewModel();

			CancelPriceAlertCommand = new AsyncMobileRelayCommand(CancelPriceAlert);
			SelectSymbolCommand = new MobileRelayCommand(SelectSymbol);
			_cancellationToken = privateCancellationTokenFactory.Create();

			InitializeProperties();
			// When the repository is not ready yet, the Ready subscription below starts the lookup
			// later instead.
			if (_symbolRepository.IsReady)
			{
				StartToUpdateSymbolRelatedProperties();
			}

			PriceAlert.Updated += OnSubscriptionUpdated;
			_symbolRepository.Ready += OnSymbolRepositoryReady;
			// A cleared calculator cache makes the stored condition text stale, so it is
			// recomputed.
			_conditionStringCalculator.CacheCleared += _conditionString.Refresh;
		}

		public IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus
		{
			get => _symbolStatus;
			// The previous status view model is disposed before being replaced, so each
			// replacement releases the old value source.
			private set
			{
				SymbolStatus.Dispose();
				_symbolStatus = value;
				RaisePropertyChanged();
			}
		}

		public string SymbolName { get; }
        public IMobileCommand CancelPriceAlertCommand { get; }
        public IMobileCommand SelectSymbolCommand { get; }
        public IPriceAlert PriceAlert { get; }

        public decimal Price => _price.Value;
		public string PriceString => _priceString.Value;
		public string ConditionString => _conditionString.Value;

		private static IThreadSafeValueSourceViewModel<ISymbolStatus> CreateThreadSafeUnknownSymbolStatusViewModel() =>
            new EmptySymbolStatus(SymbolState.Unknown).ToThreadSafeViewModelFromConstant<ISymbolStatus>();

        // With a resolved symbol the price uses that symbol's digit count, so a price of 1.2345
        // and 2 digits gives "1.23"; before resolution it falls back to five decimals, giving
        // "1.23450".
        private string CalculatePriceString()
        {
            if (_symbolModel != null)
            {
                var digits = _symbolModel.DigitsInfo.Digits;
                return Price.ToString("F" + digits);
            }

            return Price.ToString("F5");
        }

		private void OnSymbolRepositoryReady() => StartToUpdateSymbolRelatedProperties();

		// async void lets the constructor and the Ready handler start the lookup without awaiting
		// it; the private token's public side ties the lookup to Dispose.
		private async void StartToUpdateSymbolRelatedProperties() =>
			await UpdateSymbolRelatedPropertiesAsync(_cancellationToken.PublicToken).HandleCancellation();

        private async Task UpdateSymbolRelatedPropertiesAsync(IPublicCancellationToken cancellationToken)
		{
			var result = await _symbolRepository.GetSymbolModelByName(SymbolName, cancellationToken);
			// A failed lookup clears any earlier symbol, so SelectSymbol stops acting on it.
			_symbolModel = result.Succeed ? result.SymbolModel : null;
            // The price string is recomputed only on success; after a failure it keeps the format
            // from its last refresh.
            if (result.Succeed)
            {
                _priceString.Refresh();
            }

            // Assigning through the setter disposes whichever status view model was shown before.
            SymbolStatus = result.Succeed
				? _symbolStatusValueSourceFactory.CreateValueSource(result.SymbolModel).ToThreadSafeViewModel()
				: CreateThreadSafeUnknownSymbolStatusViewModel();
		}

		// _price is refreshed before _priceString because the price string is built from Price.
		private void InitializeProperties()
		{
			_price.Refresh();
			_priceString.Refresh();
			_conditionString.Refresh();
		}

		private void OnSubscriptionUpdated() => InitializeProperties();

		// Removal is not tied to this row's token, and the "single" event is tracked only after
		// the awaited removal returns without throwing.
		private async Task CancelPriceAlert()
		{
			await _priceAlertService.RemovePriceAlertAsync(PriceAlert, PublicCancellationToken.None);
			_analyticService.Track(new PriceAlertRemovedAnalyticEvent("single"));
		}

		// Does nothing until the symbol lookup has succeeded.
		private void SelectSymbol()
		{
			if (_symbolModel != null)
			{
				_tabletFullScreenChartContext.ChangeSymbol(_symbolModel);
			}
		}

		public void Dispose()
		{
			if (_disposed)
			{
				_logger.DevError($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
				return;
			}
			_disposed = true;

			// Handlers are removed before cancelling so no late event can start another lookup on
			// a disposed row.
			PriceAlert.Updated -= OnSubscriptionUpdated;
			_symbolRepository.Ready -= OnSymbolRepositoryReady;
			_conditionStringCalculator.CacheCleared -= _conditionString.Refresh;
			_cancellationToken.Cancel();

			SymbolStatus.Dispose();
			CancelPriceAlertCommand.Dispose();
			SelectSymbolCommand.Dispose();
		}
	}
}
