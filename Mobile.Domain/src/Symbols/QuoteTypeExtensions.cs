/*
 * True only when every bit of the flag is set.
 */
namespace Mobile.Domain.Symbols
{
    public static class QuoteTypeExtensions
    {
        public static bool HasBitFlag(this QuoteType value, QuoteType flag)
        {
            return (value & flag) == flag;
        }
    }
}
