/*
 * Builds the info card for one copied position. The id, symbol, entry price, direction and titles
 * are fixed strings made in the constructor, while the two times are formatted on every read
 * through the user time service. A handler on TimeOffsetChanged re-announces the times so the view
 * reads them again, and Dispose removes that handler.
 */
using System;
using Mobile.Domain.Copy.Positions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Sizes;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Positions.Details.Info
{
	/// <summary>
	/// Facts of one copied position; the times follow the user's time offset.
	/// </summary>
	public sealed class CIdPositionDetailsInfoCardViewModel : ViewModel, ICIdPositionDetailsInfoCardViewModel
	{
		private readonly ICIdPosition _position;
		private readonly IUserTimeService _timeService;

		public CIdPositionDetailsInfoCardViewModel(ICIdPosition position,
			IUserTimeService timeService,
			ICopyFormattedSizeValueSourceViewModelFactory copyFormattedSizeValueSourceViewModelFactory,
			ITradeSideLocalizationService tradeSideLocalizationService,
			IBrokerSpecificStringsProvider brokerSpecificStringsProvider)
		{
			_position = position;
			_timeService = timeService;

			// The position id is inserted at {0} of the localized PID0 format.
			PositionId = string.Format(UniversalStrings.PID0, position.PositionId);
			SymbolName = position.Symbol?.Name;
			CurrentQuantity = copyFormattedSizeValueSourceViewModelFactory.Create(position.Symbol, Size.FromVolume(position.Volume));
			// With a symbol the price goes through ToQuote with the symbol's DigitsInfo; without
			// one the raw decimal's ToString is used.
			EntryPrice = position.Symbol == null
				? position.EntryPrice.ToString()
				: position.EntryPrice.ToQuote(position.Symbol.DigitsInfo).ToString();
			CurrentDirection = tradeSideLocalizationService.ToLocalizedString(position.TradeSide);
			CurrentQuantityTitle = brokerSpecificStringsProvider.CurrentQuantity;
			SymbolTitle = brokerSpecificStringsProvider.Symbol;

			_timeService.TimeOffsetChanged += OnTimeOffsetChanged;
		}

		public string PositionId { get; }

		public string SymbolName { get; }

		public IThreadSafeValueSourceViewModel<string> CurrentQuantity { get; }

		public string EntryPrice { get; }

		public string CurrentDirection { get; }

		/// <summary>
		/// Computed on each read, so a new offset takes effect as soon as the property change is
		/// raised.
		/// </summary>
		public string CreatedTime => FormatTime(_position.OpenTime);

		public string LastModifiedTime => FormatTime(_position.LastUpdateTime);

		public string CurrentQuantityTitle { get; }

		public string SymbolTitle { get; }

		/// <summary>
		/// Converts the UTC time to the user's time, then writes 24-hour hours and minutes followed
		/// by day, month and four-digit year.
		/// </summary>
		private string FormatTime(DateTime utcTime) => string.Format("{0:HH:mm dd.MM.yyyy}", _timeService.UtcToUserTime(utcTime));

		private void OnTimeOffsetChanged()
		{
			RaisePropertyChanged(nameof(CreatedTime));
			RaisePropertyChanged(nameof(LastModifiedTime));
		}

		public void Dispose()
		{
			_timeService.TimeOffsetChanged -= OnTimeOffsetChanged;
			CurrentQuantity.Dispose();
		}
	}
}
