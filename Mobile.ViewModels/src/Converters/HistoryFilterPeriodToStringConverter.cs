/*
 * Maps a trade history filter period to its display name and back, handing both directions to
 * extension methods in Mobile.ViewModels.Extensions.
 */
using Core.Binding.Converters;
using Mobile.Domain.Trade.History;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Converters
{
	public sealed class HistoryFilterPeriodToStringConverter : ValueConverter<HistoryFilterPeriod, string>
	{
		public static readonly HistoryFilterPeriodToStringConverter Instance = new HistoryFilterPeriodToStringConverter();

		private HistoryFilterPeriodToStringConverter()
		{
		}

		protected override string TypedConvert(HistoryFilterPeriod value, object parameter) => value.ToDisplayName();

		/// <summary>
		/// What an unrecognized string maps to is decided by ToHistoryFilterPeriod, not by this
		/// converter.
		/// </summary>
		protected override HistoryFilterPeriod TypedConvertBack(string value, object parameter) => value.ToHistoryFilterPeriod();
	}
}
