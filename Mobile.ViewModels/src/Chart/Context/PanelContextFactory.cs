/*
 * Builds a panel context for a chart. Each call gets a fresh GUID string as its id and its own
 * price formatter over the given precision source.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Guid;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.Context
{
    [Export(InstanceKind.SingleInstance, "Chart", typeof(IPanelContextFactory))]
    public class PanelContextFactory : IPanelContextFactory
    {
        private readonly IGuidService _guidService;

        public PanelContextFactory(IGuidService guidService)
        {
            _guidService = guidService;
        }

        public IPanelContext Create(IChartContext chartContext, IScalePrecisionValueSource scalePrecisionValueSource)
        {
            // A new id on every call, so two panels created for the same chart never share one.
            string panelId = _guidService.CreateNewGuidString();
            var priceFormattingService = new PriceFormattingService(scalePrecisionValueSource);
            var panelContext = new PanelContext(
                panelId,
                chartContext,
                scalePrecisionValueSource,
                priceFormattingService);
            return panelContext;
        }
    }
}
