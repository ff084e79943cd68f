namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    /// <summary>
    /// One order book entry of one side, known to the server by its id.
    /// </summary>
    public sealed class DepthQuote
    {
        public DepthQuote(long id, decimal price, decimal size)
        {
            Id = id;
            Price = price;
            Size = size;
        }

        public long Id { get; }

        public decimal Price { get; }

        public decimal Size { get; }
    }
}
