/*
 * Builds a new spot price view model per call; each one subscribes to quote and current bar events
 * in its constructor, so the caller has to dispose it.
 */
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title.Spot
{
    [Export(InstanceKind.Instance, typeof(ISpotPriceValueUIThreadViewModelFactory))]
    public class SpotPriceValueUIThreadViewModelFactory : ISpotPriceValueUIThreadViewModelFactory
    {
        public ISpotPriceValueUIThreadViewModel Create(SpotPriceType spotPriceType, Argb argb, IChartContext chartContext)
        {
            return new SpotPriceValueUIThreadViewModel(spotPriceType, argb, chartContext);
        }
    }
}
