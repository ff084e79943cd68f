/*
 * Shows a symbol's futures last trade moment as text shifted by the user's time offset. It
 * recomputes on symbol updates and on user time readiness changes. Both subscriptions are made in
 * the constructor and removed in Dispose.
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
	public sealed class LastTradeDateTimeInMinutesViewModel : ViewModel, ISymbolFuturesSettingsValueViewModel, IUpdatedEventListener
	{
		readonly ISymbol _symbol;
		readonly IUserTimeService _userTimeService;
		/// <summary>
		/// Despite its name, this field holds the formatted last trade value.
		/// </summary>
		string _expirationDateTimeInMinutes;


		public LastTradeDateTimeInMinutesViewModel(ISymbol symbol, IUserTimeService userTimeService)
		{
			_symbol = symbol;
			_userTimeService = userTimeService;

			_symbol.UpdatedEvent.AddListener(this, true);
			_userTimeService.IsReadyChanged += Recalculate;

			_expirationDateTimeInMinutes = CalculateValue();

			Title = MobileStrings.LastTradeDate;
		}

		public string Value
		{
			get => _expirationDateTimeInMinutes;
			private set => SetProperty(ref _expirationDateTimeInMinutes, value);
		}

		public string Title { get; }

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
			// A dash stands in until the user time offset is available.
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
				// Takes the second deconstructed component, the last trade moment, and ignores the
				// first.
				case SymbolFuturesSettings (_, var lastTradeDateTimeInMinutes):
					{
						// Formatted like the expiration value, for example 03 Mar 09:15, with the
						// month name taken from the current culture.
						value = lastTradeDateTimeInMinutes.Add(_userTimeService.UserTimeOffset).ToString("dd MMM HH:mm");
						break;
					}

				default:
					// Settings of any unhandled type throw rather than display.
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
