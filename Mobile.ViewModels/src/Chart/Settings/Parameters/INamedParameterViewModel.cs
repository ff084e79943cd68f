/*
 * A parameter view model that also carries a name.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    public interface INamedParameterViewModel : IParameterViewModel
    {
        string Name { get; }
    }
}
