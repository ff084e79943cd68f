/*
 * Base class for symbol-based protection view models. It computes gross profit in the deposit
 * asset and the same profit as a percentage of balance for the protection's pips value. The
 * constructor builds an estimated price source from the symbol, trade side, this object as pips
 * provider, and the entry price, and feeds it into the gross profit source. Size and pips changes
 * call Recalculate, which starts the calculations while the protection is enabled and stops them
 * and releases the balance view model while it is disabled. A symbol change calls the base
 * OnPipsDefaultValueChanged.
 */
using System;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base
{
	/// <summary>
	/// [#58379] Base view model class for symbol-based protections.
	/// </summary>
	public abstract class SymbolProtectionViewModel : ProtectionViewModel, ISymbolProtectionViewModel, IPipsValueProvider
	{
		#region Fields

		/// <summary>
		/// A single static "-" placeholder shared by every instance. Each code path that disposes
		/// the balance view model first checks the reference so that this placeholder is never
		/// disposed.
		/// </summary>
		private static readonly IThreadSafeValueSourceViewModel<string> _defaultValueSourceViewModel = new ConstantValueSource < string > ("-").ToThreadSafeViewModel();
		private readonly ICalculatedField<string> _grossProfitField;
		private readonly IFormattedGrossProfitInDepositAssetValueSource _grossProfitValueSource;
		private readonly IProfitValuesFactory _profitValuesFactory;
		private readonly ISizeContext _sizeContext;
		private readonly ISymbolContext _symbolContext;
		private readonly ISymbolProtectionViewModelValidator _validator;
		protected readonly IEntryPriceValueSource EntryPriceValueSource;
		/// <summary>
		/// Null until the first Recalculate while enabled, and set back to null by
		/// StopCalculations.
		/// </summary>
		private IThreadSafeValueSourceViewModel<string> _balancePercent;

		#endregion

		#region Constructors

		/// <summary>
		/// .NET type for SymbolProtectionViewModel.
		/// </summary>
		protected SymbolProtectionViewModel(IContext<TradeSide> tradeSideContext, 
			ISymbolProtectionViewModelValidator validator,
			IEntryPriceValueSource entryPriceValueSource, 
			ISymbolContext symbolContext, 
			IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory, 
			ISizeContext sizeContext,
			IProfitValuesFactory profitValuesFactory, 
			IPipsDefaultValueService pipsDefaultValueService,
			IEstimatedPriceValueSourceFactory estimatedPriceValueSourceFactory,
			IValidationAdapterFactory validationAdapterFactory)
			: base(validator, validationAdapterFactory, pipsDefaultValueService, symbolContext, digitsInfoValueSourceFactory)
		{
			_symbolContext = symbolContext;
			_sizeContext = sizeContext;
			_profitValuesFactory = profitValuesFactory;
			_validator = validator;
			EntryPriceValueSource = entryPriceValueSource;
			_sizeContext.ValueChanged += OnSizeChanged;
			_symbolContext.ValueChanged += OnSymbolChanged;
			// Passing this as the pips provider links the estimated price to this class's
			// IPipsValueProvider members, including the PipsChanged event raised in
			// OnPipsValueChanged.
			var estimatedPriceValueSource = estimatedPriceValueSourceFactory.Create(symbolContext, tradeSideContext, this, entryPriceValueSource);
			_grossProfitValueSource = _profitValuesFactory.GrossProfitInDepositAsset(symbolContext, _sizeContext, estimatedPriceValueSource, entryPriceValueSource, tradeSideContext);
			EstimatedPriceViewModel = estimatedPriceValueSource.ToThreadSafeViewModel();

			// While validation errors exist, GrossProfit shows a dash instead of the source's
			// formatted value.
			_grossProfitField = CalculatedFields.CreateCalculatedField(this, nameof(GrossProfit), () => HasErrors ? "—" : _grossProfitValueSource.Value);
			// Each invalidation of the source recomputes the field.
			_grossProfitValueSource.Invalidated += RefreshGrossProfit;
		}

		#endregion

		#region Properties

		/// <inheritdoc />
		public ISymbol Symbol => _symbolContext.Value;

		/// <inheritdoc />
		public IThreadSafeValueSourceViewModel<decimal?> EstimatedPriceViewModel { get; }

		#endregion

		#region Properties

		private Size Size => _sizeContext.Value;

		/// <inheritdoc />
		public event Action PipsChanged;

		/// <inheritdoc />
		public IThreadSafeValueSourceViewModel<string> BalancePercent
		{
			get => _balancePercent;
			private set
			{
				// Assigning the current instance again does nothing, so the view model being kept
				// is never disposed.
				if (ReferenceEquals(_balancePercent, value))
					return;
				// The setter owns the previous view model, other than the shared placeholder, and
				// disposes it before replacing it, so each recalculation releases the one before.
				if (!ReferenceEquals(_balancePercent, _defaultValueSourceViewModel))
					_balancePercent?.Dispose();
				_balancePercent = value;
				RaisePropertyChanged(nameof(BalancePercent));
			}
		}

		/// <inheritdoc />
		public string GrossProfit => _grossProfitField.Value;

		#endregion

		#region Methods

		private void RefreshGrossProfit()
		{
			_grossProfitField.Refresh();
		}

		private void OnSymbolChanged()
		{
			OnPipsDefaultValueChanged();
		}

		/// <summary>
		/// Called when pips value changed.
		/// </summary>
		protected override void OnPipsValueChanged()
		{
			base.OnPipsValueChanged();
			// Order: base handling runs first, then subscribers to PipsChanged are notified, and
			// finally the calculations are restarted or stopped.
			PipsChanged.Raise();
			Recalculate();
		}

		private void OnSizeChanged()
		{
			Recalculate();
		}

		private void StartCalculations()
		{
			// With validation errors, the placeholder replaces a computed percentage.
			if (HasErrors)
				BalancePercent = _defaultValueSourceViewModel;
			else
				UpdateBalance();

			// The gross profit source is started whether or not errors exist.
			_grossProfitValueSource.StartCalculations();
		}

		private void StopCalculations()
		{
			_grossProfitValueSource.StopCalculations();
			if (!ReferenceEquals(_balancePercent, _defaultValueSourceViewModel))
				BalancePercent?.Dispose();
			// The field is cleared directly rather than through the setter, so no BalancePercent
			// property change is raised on this path.
			_balancePercent = null;
		}

		private void UpdateBalance()
		{
			// Creates a new view model from the current symbol, size and pips value each time. The
			// setter disposes the previous one.
			BalancePercent = _profitValuesFactory.GrossProfitInBalancePercentageAsString(Symbol, Size, PipsValue).ToThreadSafeViewModel();
		}

		private void Recalculate()
		{
			if (IsEnabled)
			{
				StartCalculations();
			}
			else
			{
				StopCalculations();
			}
		}

		/// <inheritdoc />
		public override void Dispose()
		{
			_sizeContext.ValueChanged -= OnSizeChanged;
			_symbolContext.ValueChanged -= OnSymbolChanged;
			_grossProfitValueSource.Invalidated -= RefreshGrossProfit;
			_grossProfitValueSource.Dispose();
			EntryPriceValueSource.Dispose();
			EstimatedPriceViewModel.Dispose();
			if (!ReferenceEquals(_balancePercent, _defaultValueSourceViewModel))
				BalancePercent?.Dispose();
			// The validator is owned by this class and released here.
			_validator.Dispose();
			base.Dispose();
		}

		#endregion
	}
}
