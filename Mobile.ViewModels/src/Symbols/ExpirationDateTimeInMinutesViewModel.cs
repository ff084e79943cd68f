/*
 * Shows a symbol's futures expiration moment as text shifted by the user's time offset. It
 * recomputes whenever the symbol reports an update or the user time service changes readiness.
 * Both subscriptions are made in the constructor and removed in Dispose.
 */
using System;
using Mobile.Domain.Equality;
using Mobile.Domain.Listeners;
using Mobile.Domain.Symbols;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols
{
	public sealed class ExpirationDateTimeInMinutesViewModel : ViewModel, ISymbolFuturesSettingsValueViewModel, IUpdatedEventListener
	{
		readonly ISymbol _symbol;
		readonly IUserTimeService _userTimeService;
		string _expirationDateTimeInMinutes;


		public ExpirationDateTimeInMinutesViewModel(ISymbol symbol, IUserTimeService userTimeService)
		{
			_symbol = symbol;
			_userTimeService = userTimeService;

			_symbol.UpdatedEvent.AddListener(this, true);
			_userTimeService.IsReadyChanged += Recalculate;

			// Assigned to the field directly, so the initial value raises no property-changed
			// notification.
			_expirationDateTimeInMinutes = CalculateValue();
		}

		public string Value
		{
			get => _expirationDateTimeInMinutes;
			private set => SetProperty(ref _expirationDateTimeInMinutes, value);
		}

		public string Title => MobileStrings.ExpirationDate;

		public void OnUpdated()
		{
			Value = CalculateValue();
		}

		void Recalculate()
		{
			Value = CalculateValue();
		}

		string CalculateValue()
		{
			// Until the user time offset is available, a dash is shown instead of an unadjusted
			// time.
			if (!_userTimeService.IsReady)
				return "-";

			var futuresSettingsBase = _symbol.FuturesSettings;
			if (futuresSettingsBase is EmptySymbolFuturesSettings)
			{
				return "-";
			}

			string value;
			switch (futuresSettingsBase)
			{
				case SymbolFuturesSettings (var expirationDateTimeInMinutes, _):
					{
						// Adds the user offset and formats as day, abbreviated month, hours and
						// minutes; for example, a stored 14:30 with a three-hour offset displays
						// as 17:30. The month name follows the current culture.
						value = expirationDateTimeInMinutes.Add(_userTimeService.UserTimeOffset).ToString("dd MMM HH:mm");
						break;
					}

				default:
					// Any settings type other than the empty kind and the deconstructable
					// SymbolFuturesSettings ends here with an exception.
					throw new ArgumentOutOfRangeException();
			}

			return value;
		}

		public void Dispose()
		{
			_symbol.UpdatedEvent.RemoveListener(this);
			_userTimeService.IsReadyChanged -= Recalculate;
		}
	}
}
