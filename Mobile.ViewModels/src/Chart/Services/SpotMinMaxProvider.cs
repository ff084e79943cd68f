using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// The range between the current bid and ask of the chart's symbol; one side alone gives a
	/// zero-height range.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(ISpotMinMaxProvider))]
	public sealed class SpotMinMaxProvider : ISpotMinMaxProvider
	{
		private readonly IChartContext _chartContext;

		public SpotMinMaxProvider(IChartContext chartContext)
		{
			_chartContext = chartContext;
		}

		public MinMax? GetSpotMinMax()
		{
			var symbol = _chartContext.SymbolWrapper.UIThreadSymbol;
			var bid = symbol?.Bid;
			var ask = symbol?.Ask;
			if (bid.HasValue && ask.HasValue)
			{
				var bidValue = (double)bid.Value.Value;
				var askValue = (double)ask.Value.Value;
				return new MinMax(Math.Min(bidValue, askValue), Math.Max(bidValue, askValue));
			}
			if (bid.HasValue)
			{
				return new MinMax((double)bid.Value.Value, (double)bid.Value.Value);
			}
			if (ask.HasValue)
			{
				return new MinMax((double)ask.Value.Value, (double)ask.Value.Value);
			}
			return null;
		}
	}
}
