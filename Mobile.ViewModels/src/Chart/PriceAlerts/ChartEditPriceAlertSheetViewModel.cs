/*
 * Backs the sheet that edits the price of the price alert selected on the chart. It takes the
 * selected scrollable item, as an IPriceAlert, from the chart context and mirrors that alert's
 * price in Price. It loads the price again whenever the edit sheet becomes the selected sheet.
 * Setting Price to a value that differs from the alert's price makes the condition service work
 * out a condition, and the alert is then updated through the price alert service. PriceStep and
 * MaxDigitsAfterDot follow the current symbol's digit info and are refreshed on symbol change.
 */
using Core.Tools.Cancellation;
using Core.Container.Attributes;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Context;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
	[Export(InstanceKind.PerInstance, typeof(IChartEditPriceAlertSheetViewModel))]
	public sealed class ChartEditPriceAlertSheetViewModel : ViewModel, IChartEditPriceAlertSheetViewModel
	{
		public ChartEditPriceAlertSheetViewModel(IPriceAlertService priceAlertService, IThreadSafeChartContext threadSafeChartContext, ISymbolContext symbolContext,
			IPriceAlertConditionCalculationService priceAlertConditionCalculationService)
		{
			_priceAlertService = priceAlertService;
			_symbolContext = symbolContext;
			_selectedPriceScrollableItemContext = threadSafeChartContext.SelectedPriceScrollableItemContext;
			_selectedSheetContext = threadSafeChartContext.SelectedSheetContext;
			_priceAlertConditionCalculationService = priceAlertConditionCalculationService;
			// OnPriceChanged is passed as the change callback, so setting Price, including the
			// reloads below, runs the update path.
			_price = MobileThreadSafeFields.CreateMutable(this, DefaultValue, OnPriceChanged);
			_priceStep = CalculatedFields.CreateCalculatedField(this, nameof(PriceStep), () => _symbolContext.Value.DigitsInfo.MinimumChange);
			_maxDigitsAfterDot = CalculatedFields.CreateCalculatedField(this, nameof(MaxDigitsAfterDot), () => _symbolContext.Value.DigitsInfo.Digits);
			_selectedPriceScrollableItemContext.ChangedInMainThread += UpdateSelectedPriceAlert;
			_selectedSheetContext.ChangedInMainThread += UpdatePriceFromPriceAlertIfNeeded;
			_symbolContext.ValueChanged += OnSymbolChanged;
			// Loads the alert that is already selected when the view model is built.
			UpdateSelectedPriceAlert();
		}

		public decimal Price
		{
			get => _price.Get();
			set => _price.Set(value, nameof(Price));
		}
		
		public decimal PriceStep => _priceStep.Value;

		public int MaxDigitsAfterDot => _maxDigitsAfterDot.Value;

		private void OnSymbolChanged()
		{
			_priceStep.Refresh();
			_maxDigitsAfterDot.Refresh();
		}

		/// <summary>
		/// The handler is fire-and-forget. It stops when no alert is selected or when the new price
		/// equals the alert's stored price, which is true right after a reload from the alert.
		/// </summary>
		private async void OnPriceChanged(decimal newPrice)
		{
			if (_selectedPriceAlert == null)
			{
				return;
			}

			if (_selectedPriceAlert.Price == newPrice)
			{
				return;
			}
			var condition = _priceAlertConditionCalculationService.Calculate(newPrice, _symbolContext.Value, _selectedPriceAlert.QuoteType);
			// A null result from the calculation service leaves the alert unchanged.
			if (condition == null)
			{
				return;
			}

			await _priceAlertService.UpdatePriceAlertAsync(_selectedPriceAlert, newPrice, condition.Value, PublicCancellationToken.None);
		}

		private void UpdateSelectedPriceAlert()
		{
			// A selected item that is not a price alert gives null, and Price then drops to 0
			// without touching any alert.
			_selectedPriceAlert = _selectedPriceScrollableItemContext.MainThreadValue as IPriceAlert;
			Price = _selectedPriceAlert?.Price ?? 0;
		}

		private void UpdatePriceFromPriceAlertIfNeeded()
		{
			// Only a switch to the EditPriceAlert sheet reloads Price, so the editor opens on the
			// alert's stored price.
			if (_selectedSheetContext.MainThreadValue != ChartSheetKind.EditPriceAlert)
			{
				return;
			}
			Price = _selectedPriceAlert?.Price ?? 0;
		}

		public void Dispose()
		{
			_price.Dispose();
			_selectedSheetContext.ChangedInMainThread -= UpdatePriceFromPriceAlertIfNeeded;
			_selectedPriceScrollableItemContext.ChangedInMainThread -= UpdateSelectedPriceAlert;
			_symbolContext.ValueChanged -= OnSymbolChanged;
		}

		private static readonly decimal DefaultValue = 0;
		private readonly ICalculatedField<int> _maxDigitsAfterDot;
		private readonly IMobileThreadSafeField<decimal> _price;
		private readonly IPriceAlertConditionCalculationService _priceAlertConditionCalculationService;
		private readonly IPriceAlertService _priceAlertService;
		private readonly ICalculatedField<decimal> _priceStep;
		private readonly IThreadSafeNullableContext<IDomainObjectWithId> _selectedPriceScrollableItemContext;
		private readonly IThreadSafeContext<ChartSheetKind?> _selectedSheetContext;
		private readonly ISymbolContext _symbolContext;
		private IPriceAlert _selectedPriceAlert;
	}
}
