/*
 * A named, validated number parameter of any struct type. It has a settable value, an optional
 * minimum and maximum, and a step size.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    public interface INumberParameterViewModel<T> : INamedParameterViewModel, IViewModelWithValidation
        where T : struct
    {
        T Value { get; set; }
        T? MinValue { get; }
        T? MaxValue { get; }
        T StepSize { get; }
    }
}
