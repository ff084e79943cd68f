/*
 * Tells whether a single decimal size value passes validation.
 */
namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface IPredefinedSizeValidator
    {
        bool IsValid(decimal value);
    }
}
