/*
 * Names the quantity unit of an asset class trading mode with localized text and parses that text
 * back, so a control can bind the mode straight to its captions.
 */
using System;
using Core.Binding.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Converters
{
	public sealed class LotsUnitsLocalizationConverter : ValueConverter<AssetClassTradingMode, string>
	{
		public static readonly LotsUnitsLocalizationConverter Instance = new LotsUnitsLocalizationConverter();

		private LotsUnitsLocalizationConverter()
		{
		}

		protected override string TypedConvert(AssetClassTradingMode value, object parameter)
		{
			switch (value)
			{
				case AssetClassTradingMode.Lots:
					return MobileStrings.LotsInPlural;
				case AssetClassTradingMode.Units:
					return MobileStrings.Units;
				// The FakeSpreadBetting mode is shown to the user as stakes.
				case AssetClassTradingMode.FakeSpreadBetting:
					return MobileStrings.Stakes;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Compares with ordinal string equality against the localized strings in use now, so only
		/// captions produced in the current language are recognized; stakes is checked first and
		/// wins if two captions are equal.
		/// </summary>
		protected override AssetClassTradingMode TypedConvertBack(string value, object parameter)
		{
			if (value == MobileStrings.Stakes)
			{
				return AssetClassTradingMode.FakeSpreadBetting;
			}

			if (value == MobileStrings.LotsInPlural)
			{
				return AssetClassTradingMode.Lots;
			}

			if (value == MobileStrings.Units)
			{
				return AssetClassTradingMode.Units;
			}

			// Unrecognized text throws rather than falling back to a default mode.
			throw new ArgumentOutOfRangeException(nameof(value), value, null);
		}
	}
}
