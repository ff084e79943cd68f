using Mobile.Domain.Sizes;

namespace Mobile.Domain.Trade
{
    /// <summary>
    /// The margin an order of this size would take, for a buy and for a sell.
    /// </summary>
    public struct ExpectedMargin
    {
        public ExpectedMargin(Size size, decimal buyMargin, decimal sellMargin)
        {
            Size = size;
            BuyMargin = buyMargin;
            SellMargin = sellMargin;
        }

        public Size Size { get; }

        public decimal BuyMargin { get; }

        public decimal SellMargin { get; }
    }
}
