namespace Mobile.Domain.Symbols.Quotes
{
    public static class QuoteExtensions
    {
        /// <summary>
        /// A price distance in pips of the quote's symbol; without digits info the value is returned as it is.
        /// </summary>
        public static decimal ToPips(this Quote quote)
        {
            return quote.DigitsInfo == null || quote.DigitsInfo.PipSize == 0 ? quote.Value : quote.Value / quote.DigitsInfo.PipSize;
        }
    }
}
