using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Lowest low and highest high of the bars from the position's first index up to
	/// maxVisibleIndex; bars with no value are skipped.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IPriceGraphVisibleMinMaxProvider))]
	public sealed class PriceGraphVisibleMinMaxProvider : IPriceGraphVisibleMinMaxProvider
	{
		private readonly IChartContext _chartContext;

		public PriceGraphVisibleMinMaxProvider(IChartContext chartContext)
		{
			_chartContext = chartContext;
		}

		public MinMax? Calculate(ChartXCoordinate xCoordinate, int maxVisibleIndex)
		{
			var dataManager = _chartContext.UIThreadDataManager;
			var lastIndex = Math.Min(maxVisibleIndex, dataManager.RecordCount - 1);
			var min = double.MaxValue;
			var max = double.MinValue;
			for (var index = Math.Max(0, xCoordinate.Index); index <= lastIndex; index++)
			{
				var low = dataManager.Low[index];
				var high = dataManager.High[index];
				if (double.IsNaN(low) || double.IsNaN(high))
				{
					continue;
				}
				min = Math.Min(min, low);
				max = Math.Max(max, high);
			}
			return min <= max ? new MinMax(min, max) : (MinMax?)null;
		}
	}
}
