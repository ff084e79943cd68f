/*
 * Works out the value range the main chart panel has to show. It takes the price graph's min and
 * max over the bars visible in the viewport and widens that range with the spot price range. Both
 * providers are built once from the same chart context. Calculate reads the viewport on every
 * call, so the result follows scrolling and zooming.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// The visible range of the main panel: the visible bars joined with the spot prices.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IMainPanelVisibleMinMaxProvider))]
	public sealed class MainPanelVisibleMinMaxProvider : IMainPanelVisibleMinMaxProvider
	{
		private readonly IChartContext _chartContext;
		private readonly IPriceGraphVisibleMinMaxProvider _priceGraphVisibleMinMaxProvider;
		private readonly ISpotMinMaxProvider _spotMinMaxProvider;

		public MainPanelVisibleMinMaxProvider(IChartContext chartContext,
			IFactory<IChartContext, IPriceGraphVisibleMinMaxProvider> priceGraphVisibleMinMaxProviderFactory,
			IFactory<IChartContext, ISpotMinMaxProvider> spotMinMaxProviderFactory)
		{
			_chartContext = chartContext;
			_priceGraphVisibleMinMaxProvider = priceGraphVisibleMinMaxProviderFactory.Create(chartContext);
			_spotMinMaxProvider = spotMinMaxProviderFactory.Create(chartContext);
		}

		public MinMax? Calculate()
		{
			var viewPort = _chartContext.ViewPort;
			return Join(_priceGraphVisibleMinMaxProvider.Calculate(viewPort.XCoordinate, viewPort.MaxVisibleIndex),
				_spotMinMaxProvider.GetSpotMinMax());
		}

		/// <summary>
		/// A null side is ignored, so the result is null only when both are null; e.g. (10, 20)
		/// joined with (15, 25) gives (10, 25).
		/// </summary>
		internal static MinMax? Join(MinMax? first, MinMax? second)
		{
			if (!first.HasValue)
			{
				return second;
			}
			if (!second.HasValue)
			{
				return first;
			}
			return new MinMax(Math.Min(first.Value.Min, second.Value.Min), Math.Max(first.Value.Max, second.Value.Max));
		}

		public void Dispose()
		{
		}
	}
}
