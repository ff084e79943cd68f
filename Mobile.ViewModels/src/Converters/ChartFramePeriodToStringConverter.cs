/*
 * Produces the short label for a chart frame period, with lowercase h turned into uppercase H, and
 * returns an empty label when no period is bound.
 */
using System;
using Core.Binding.Converters;
using Mobile.Domain.ChartFrames;

namespace Mobile.ViewModels.Converters
{
	public sealed class ChartFramePeriodToStringConverter : ValueConverter<ChartFramePeriod, string>
	{
		public static readonly ChartFramePeriodToStringConverter Instance = new ChartFramePeriodToStringConverter();

		private ChartFramePeriodToStringConverter()
		{
		}

		protected override string TypedConvert(ChartFramePeriod chartFramePeriod, object parameter)
		{
			if (chartFramePeriod == null)
			{
				return String.Empty;
			}

			// Every lowercase h in the short name is replaced, so a short name of "4h" would show
			// as "4H".
			return chartFramePeriod.ToShortName().Replace('h', 'H');
		}
	}
}
