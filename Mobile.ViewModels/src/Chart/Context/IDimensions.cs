/*
 * Supplies two layout distances: vertical padding for indicator panels and the vertical grid step.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public interface IDimensions
    {
        double IndicatorPanelVerticalPadding { get; }

        double VerticalGridStep { get; }
    }
}
