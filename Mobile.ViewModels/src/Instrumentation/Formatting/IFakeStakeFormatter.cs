/*
 * Formats a size as a stake string, optionally with its postfix.
 */
using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public interface IFakeStakeFormatter
    {
        string Format(Size size, bool includePostfix);
    }
}
