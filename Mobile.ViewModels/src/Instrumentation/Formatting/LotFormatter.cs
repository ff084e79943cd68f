/*
 * Formats a size as its quantity in lots, with the postfix on request, through SizeFormatHelper.
 */
using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public class LotFormatter : ILotFormatter
    {
        public string Format(Size size, bool includePostfix)
        {
            return SizeFormatHelper.QuantityToString(size.Quantity, includePostfix);
        }
    }
}
