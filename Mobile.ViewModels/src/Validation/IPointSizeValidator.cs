/*
 * Tells whether a decimal value has an error and exposes the matching message.
 */
namespace Mobile.ViewModels.Validation
{
    public interface IPointSizeValidator
    {
        bool HasError(decimal value);
        string ErrorMessage { get; }
    }
}
