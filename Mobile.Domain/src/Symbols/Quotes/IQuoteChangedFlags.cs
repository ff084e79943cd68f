/*
 * Reports which of bid, ask, high and low changed as four booleans. The class has setters so a
 * producer can fill it in, and the extension folds the booleans into QuoteType flags.
 */
namespace Mobile.Domain.Symbols.Quotes
{
    public interface IQuoteChangedFlags
    {
        bool WasBidChanged { get; }
        bool WasAskChanged { get; }
        bool WasHighChanged { get; }
        bool WasLowChanged { get; }
    }

    public class QuoteChangedFlags : IQuoteChangedFlags
    {
        public bool WasBidChanged { get; set; }
        public bool WasAskChanged { get; set; }
        public bool WasHighChanged { get; set; }
        public bool WasLowChanged { get; set; }
    }

    public static class QuoteChangedFlagsExtensions
    {
        /// <summary>
        /// Starts from None and ORs in one flag per true field, so a change to both bid and ask
        /// gives Bid | Ask.
        /// </summary>
        public static QuoteType ToQuoteType(this IQuoteChangedFlags flags)
        {
            var quoteType = QuoteType.None;
            if (flags.WasBidChanged) quoteType |= QuoteType.Bid;
            if (flags.WasAskChanged) quoteType |= QuoteType.Ask;
            if (flags.WasHighChanged) quoteType |= QuoteType.High;
            if (flags.WasLowChanged) quoteType |= QuoteType.Low;
            return quoteType;
        }
    }
}
