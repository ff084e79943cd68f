using Core.Container;
using JetBrains.Annotations;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base.TakeProfit
{
	/// <summary>
	/// [#58379] Base class for TakeProfit.
	/// </summary>
	public class SymbolTakeProfitViewModel : SymbolProtectionViewModel, ISymbolTakeProfitViewModel
	{
		#region Fields

		private readonly ITakeProfitContext _takeProfitContext;
		private bool _isWritingPipsValueToContext;

		#endregion

		#region Constructors

		/// <summary>
		/// .NET type for SymbolTakeProfitViewModel
		/// </summary>
		public SymbolTakeProfitViewModel([NotNull] IContext<TradeSide> tradeSideContext,
			[NotNull] ISymbolProtectionViewModelValidator validator,
			[NotNull] IEntryPriceValueSource entryPriceValueSource,
			[NotNull] ISymbolContext symbolContext,
			[NotNull] IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
			[NotNull] ISizeContext sizeContext,
			[NotNull] IProfitValuesFactory profitValuesFactory,
			[NotNull] IPipsDefaultValueService pipsDefaultValueService, 
			[NotNull] IEstimatedPriceValueSourceFactory estimatedPriceValueSourceFactory,
			[NotNull] ITakeProfitContext takeProfitContext,
			[NotNull] IValidationAdapterFactory validationAdapterFactory)
			: base(tradeSideContext, validator, entryPriceValueSource, symbolContext, digitsInfoValueSourceFactory, sizeContext, profitValuesFactory, pipsDefaultValueService, estimatedPriceValueSourceFactory, validationAdapterFactory)
		{
			_takeProfitContext = takeProfitContext;
			// This is a two-way sync: a context change sets the view model, and the overrides
			// below write the view model's value back to the context.
			_takeProfitContext.IsEnabledChanged += OnTakeProfitContextIsEnabledChanged;
			_takeProfitContext.PipsValueChanged += OnTakeProfitContextPipsValueChanged;
		}

		#endregion

		#region Methods

		/// <inheritdoc />
		protected override void OnIsEnabledChanged()
		{
			base.OnIsEnabledChanged();
			// The base runs first so its handling sees the new state before the shared context is
			// updated.
			_takeProfitContext.IsEnabled = IsEnabled;
		}

		/// <inheritdoc />
		protected override void OnPipsValueChanged()
		{
			base.OnPipsValueChanged();
			// This mirrors the enabled state: the pips value is copied into the context after base
			// handling, which includes recalculating profit. The context's echo is not taken back:
			// the field may already hold a newer value set from the UI thread since it was read.
			_isWritingPipsValueToContext = true;
			_takeProfitContext.PipsValue = PipsValue;
			_isWritingPipsValueToContext = false;
		}

		private void OnTakeProfitContextIsEnabledChanged()
		{
			// This goes through the property so the view model's own change handling runs for
			// values that come from the context.
			IsEnabled = _takeProfitContext.IsEnabled;
		}

		private void OnTakeProfitContextPipsValueChanged()
		{
			if (!_isWritingPipsValueToContext)
				PipsValue = _takeProfitContext.PipsValue.GetValueOrDefault();
		}

		/// <summary>
		/// Release all allocated resources.
		/// </summary>
		public override void Dispose()
		{
			// Unsubscribing before base disposal stops context events from reaching a view model
			// whose fields are being released.
			_takeProfitContext.IsEnabledChanged -= OnTakeProfitContextIsEnabledChanged;
			_takeProfitContext.PipsValueChanged -= OnTakeProfitContextPipsValueChanged;
			base.Dispose();
		}

		#endregion
	}
}
