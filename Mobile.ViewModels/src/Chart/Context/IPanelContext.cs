using Mobile.Domain.Application.Events;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// Everything all panels need, including chart context.
    /// On top it has YTransformation for individual panel
    /// It does not own object lifecycle
    /// </summary>
    public interface IPanelContext
    {
        string PanelId { get; }

        IChartContext ChartContext { get; }

        /// <summary>
        /// Settable per panel, unlike the shared ChartContext; changes are followed through
        /// PriceTransformationChangedEvent.
        /// </summary>
        IYTransformation YTransformation { get; set; }

        IScalePrecisionValueSource ScalePrecisionValueSource { get; }

        IPriceFormattingService PriceFormattingService { get; }

        IEvent<IPriceTransformationChangedListener> PriceTransformationChangedEvent { get; }
    }
}
