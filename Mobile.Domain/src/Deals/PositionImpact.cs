namespace Mobile.Domain.Deals
{
    /// <summary>
    /// Whether a deal opened or closed a position.
    /// </summary>
    public enum PositionImpact
    {
        Opening = 0,
        Closing = 1,
        /// <summary>A closing deal, whole or part (the name the deal details' cards test).</summary>
        Partial = Closing,
        /// <summary>The deal changed the position without opening or closing it (a trade on it).</summary>
        Traded = 3,
        Open = Opening,
        Close = Closing
    }
}
