/*
 * Supplies the maximum number of digits allowed after the dot.
 */
namespace Mobile.ViewModels.Controls.Input
{
    public interface INumericValidatorParametersProvider
    {
        int MaxDigitsAfterDot { get; }
    }
}
