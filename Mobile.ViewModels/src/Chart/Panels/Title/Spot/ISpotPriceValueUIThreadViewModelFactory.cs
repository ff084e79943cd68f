/*
 * Creates a spot price view model for one price type, display color and chart context.
 */
using Core.Tools.System;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title.Spot
{
    public interface ISpotPriceValueUIThreadViewModelFactory
    {
        ISpotPriceValueUIThreadViewModel Create(SpotPriceType spotPriceType, Argb argb, IChartContext chartContext);
    }
}
