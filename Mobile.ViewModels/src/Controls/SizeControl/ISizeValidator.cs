/*
 * Checks an optional size against size constraints and gives back a string.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ISizeValidator
    {
        string Validate(decimal? value, ISizeConstraints constraints);
    }
}
