/*
 * Maps a trade history sort-by option to its display name and back, handing both directions to
 * extension methods in Mobile.ViewModels.Extensions.
 */
using Core.Binding.Converters;
using Mobile.Domain.Trade.History;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Converters
{
	public sealed class HistoryFilterSortByOptionsToStringConverter : ValueConverter<HistoryFilterSortByOptions, string>
	{
		public static readonly HistoryFilterSortByOptionsToStringConverter Instance = new HistoryFilterSortByOptionsToStringConverter();

		private HistoryFilterSortByOptionsToStringConverter()
		{
		}

		protected override string TypedConvert(HistoryFilterSortByOptions value, object parameter) => value.ToDisplayName();

		/// <summary>
		/// What an unrecognized display name maps to is decided by ToHistoryFilterSortByOptions,
		/// not by this converter.
		/// </summary>
		protected override HistoryFilterSortByOptions TypedConvertBack(string value, object parameter) => value.ToHistoryFilterSortByOptions();
	}
}
