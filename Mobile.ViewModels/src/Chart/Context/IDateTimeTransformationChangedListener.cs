/*
 * Listener delivered through IChartContext.DateTimeTransformationChangedEvent when the horizontal
 * transformation changes.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public interface IDateTimeTransformationChangedListener
    {
        void OnDateTimeTransformationChanged();
    }
}
