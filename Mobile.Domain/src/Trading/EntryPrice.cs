namespace Mobile.Domain.Trading
{
    /// <summary>
    /// The entry price of an order being edited; null means no price chosen yet. Two entry prices
    /// are equal when their values are.
    /// </summary>
    public sealed class EntryPrice
    {
        public EntryPrice(decimal? value)
        {
            Value = value;
        }

        public decimal? Value { get; }

        public override bool Equals(object obj)
        {
            return obj is EntryPrice other && other.Value == Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }
}
