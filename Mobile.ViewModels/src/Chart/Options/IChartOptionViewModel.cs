/*
 * Declares the base chart option view model, which carries only a name.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOptionViewModel : IViewModel
    {
        string Name { get; }
    }
}
