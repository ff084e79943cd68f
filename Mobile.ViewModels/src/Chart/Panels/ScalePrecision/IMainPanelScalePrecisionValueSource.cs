/*
 * Marks the scale precision source of the main panel, adding no members.
 */
namespace Mobile.ViewModels.Chart.Panels.ScalePrecision
{
    public interface IMainPanelScalePrecisionValueSource : IScalePrecisionValueSource
    {
    }
}
