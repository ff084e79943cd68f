/*
 * Turns an indicator line style into a UI-thread line that carries the metadata's line type and
 * plot type plus the style's line parameters; it keeps no state, so one instance serves all
 * callers.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel;
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Lines
{
    [Export(InstanceKind.Singleton, typeof(IUIThreadLineFactory))]
    public class UIThreadLineFactory : IUIThreadLineFactory
    {
        public UIThreadLine Create(IIndicatorLineStyle indicatorLineStyle)
        {
            var metadata = indicatorLineStyle.Metadata;
            return new UIThreadLine(metadata.Type, indicatorLineStyle.ToLineParameters(), metadata.PlotType);
        }
    }
}
