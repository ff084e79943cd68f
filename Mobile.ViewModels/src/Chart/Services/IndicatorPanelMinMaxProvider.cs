/*
 * Scans every series of one indicator from the first visible bar index, clamped at zero, up to the
 * last visible bar, clamped to each series' own length.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Lowest and highest value of the indicator's series over the visible bars; values that are
	/// not numbers are skipped.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IIndicatorPanelMinMaxProvider))]
	public sealed class IndicatorPanelMinMaxProvider : IIndicatorPanelMinMaxProvider
	{
		public MinMax? TryToCalculate(IPanelViewModel panelViewModel, IUIThreadIndicatorInstance indicatorInstance)
		{
			var viewPort = panelViewModel.ChartContext.ViewPort;
			var firstIndex = Math.Max(0, viewPort.XCoordinate.Index);
			// Starting with min above max means any finite value replaces both. If none is found,
			// they stay crossed and null is returned.
			var min = double.MaxValue;
			var max = double.MinValue;
			foreach (var dataSeries in indicatorInstance.DataSeries)
			{
				// The end is taken per series, so a shorter series is scanned less. With
				// MaxVisibleIndex 120 and 100 values, the scan stops at 99.
				var lastIndex = Math.Min(viewPort.MaxVisibleIndex, dataSeries.Count - 1);
				for (var index = firstIndex; index <= lastIndex; index++)
				{
					var value = dataSeries[index];
					if (double.IsNaN(value) || double.IsInfinity(value))
					{
						continue;
					}
					min = Math.Min(min, value);
					max = Math.Max(max, value);
				}
			}
			return min <= max ? new MinMax(min, max) : (MinMax?)null;
		}
	}
}
