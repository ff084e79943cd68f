/*
 * Binding converter from trade side to localized text, used through a single shared instance. Its
 * static Convert can also be called without the converter.
 */
using Core.Binding.Converters;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
	public sealed class TradeSideToStringConverter : ValueConverter<TradeSide, string>
	{
		public static readonly TradeSideToStringConverter Instance = new TradeSideToStringConverter();

		/// <summary>
		/// The constructor is private, so Instance is the only object there is.
		/// </summary>
		private TradeSideToStringConverter()
		{
		}

		protected override string TypedConvert(TradeSide value, object parameter) => Convert(value);

		/// <summary>Buy gives the localized "Buy"; any other side gives "Sell".</summary>
		public static string Convert(TradeSide value) => value == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;
	}
}
