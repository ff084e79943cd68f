/*
 * Formats a size in lots, with the postfix optional.
 */
using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public interface ILotFormatter
    {
        string Format(Size size, bool includePostfix);
    }
}
