/*
 * Maps a trade history sorting type to its display name and back, handing both directions to
 * extension methods in Mobile.ViewModels.Extensions.
 */
using Core.Binding.Converters;
using Mobile.Domain.Trade.History;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Converters
{
	public sealed class HistoryFilterSortTypeToStringConverter : ValueConverter<HistoryFilterSortingType, string>
	{
		public static readonly HistoryFilterSortTypeToStringConverter Instance = new HistoryFilterSortTypeToStringConverter();

		private HistoryFilterSortTypeToStringConverter()
		{
		}

		protected override string TypedConvert(HistoryFilterSortingType value, object parameter) => value.ToDisplayName();

		/// <summary>
		/// What an unrecognized display name maps to is decided by ToHistoryFilterSortType, not by
		/// this converter.
		/// </summary>
		protected override HistoryFilterSortingType TypedConvertBack(string value, object parameter) => value.ToHistoryFilterSortType();
	}
}
