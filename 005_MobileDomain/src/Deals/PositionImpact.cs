namespace Mobile.Domain.Deals
{
    /// <summary>
    /// Whether a deal opened or closed a position.
    /// </summary>
    public enum PositionImpact
    {
        Opening = 0,
        Closing = 1,
        /// <summary>The deal closed part of the position; the rest stays open.</summary>
        Partial = 2,
        /// <summary>The deal changed the position without opening or closing it (a trade on it).</summary>
        Traded = 3,
        Open = Opening,
        Close = Closing
    }
}
