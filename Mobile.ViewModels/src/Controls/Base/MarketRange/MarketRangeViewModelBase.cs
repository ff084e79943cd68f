/*
 * Keeps a market range slippage value in pips and an enabled flag in thread-safe fields. Each
 * field starts from a memento and copies every later change back into that memento through its
 * change callback, so the memento always holds the latest pair. Subclasses supply availability and
 * the min/max bounds, may assign DigitsInfoViewModel, and may override the action behind
 * NotAvailableCommand, which does nothing here. The base class validates on each property change.
 */
using Core.Binding.Core;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
	/// <summary>
	/// [#58379] Base class for market range.
	/// </summary>
	public abstract class MarketRangeViewModelBase : ViewModelWithValidation, IMarketRangeViewModel
	{
		#region Fields

		private readonly IMobileThreadSafeField<bool> _isEnabled;
		private readonly MarketRangeViewModelMemento _memento;
		private readonly IMobileThreadSafeField<decimal> _slippageInPips;

		#endregion

		#region Constructors

		/// <summary>
		/// .NET type for MarketRangeViewModelBase.
		/// </summary>
		protected MarketRangeViewModelBase(MarketRangeViewModelMemento memento, IAbstractValidator validator, IValidationAdapterFactory validationAdapterFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
			: base(validator, validationAdapterFactory, ValidationMode.OnPropertyChanged)
		{
			_memento = memento;
			// The memento's stored slippage is the starting value. Because OnSlippageChanged is
			// the callback, every later Value assignment is also written into
			// _memento.SlippageInPipsDecimal.
			_slippageInPips = MobileThreadSafeFields.CreateMutable(this, _memento.SlippageInPipsDecimal, OnSlippageChanged);
			_isEnabled = MobileThreadSafeFields.CreateMutable(this, _memento.IsEnabled, OnIsEnabledChanged);
			// The command runs ExecuteNotAvailable, a virtual hook that is empty in this class.
			NotAvailableCommand = mobileRelayCommandFactory.Create(ExecuteNotAvailable);
		}

		#endregion

		#region Properties

		/// <inheritdoc />
		public abstract bool IsAvailable { get; }

		/// <inheritdoc />
		public abstract decimal MaxValue { get; }

		/// <inheritdoc />
		public abstract decimal MinValue { get; }

		/// <inheritdoc />
		public decimal Value
		{
			get => _slippageInPips.Get();
			set => _slippageInPips.Set(value);
		}

		/// <inheritdoc />
		public bool IsEnabled
		{
			get => _isEnabled.Get();
			set => _isEnabled.Set(value);
		}

		/// <inheritdoc />
		public IMobileCommand NotAvailableCommand { get; }

		/// <inheritdoc />
		public IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; protected set; }

		#endregion

		#region Methods

		private void OnIsEnabledChanged(bool latestValue)
		{
			_memento.IsEnabled = latestValue;
		}

		private void OnSlippageChanged(decimal latestValue)
		{
			_memento.SlippageInPipsDecimal = latestValue;
		}

		/// <summary>
		/// Notes that is not available.
		/// </summary>
		protected virtual void ExecuteNotAvailable()
		{
		}

		/// <inheritdoc />
		public override void Dispose()
		{
			// Both fields and the command are released here before the base class disposes its own
			// resources.
			_slippageInPips.Dispose();
			_isEnabled.Dispose();
			NotAvailableCommand.Dispose();
			base.Dispose();
		}
		#endregion
	}
}
