/*
 * Marks the scale precision source of an indicator panel, adding no members.
 */
namespace Mobile.ViewModels.Chart.Panels.ScalePrecision
{
    public interface IIndicatorPanelScalePrecisionValueSource : IScalePrecisionValueSource
    {
    }
}
