namespace Mobile.Domain.Deals
{
    /// <summary>
    /// Whether a deal opened or closed a position.
    /// </summary>
    public enum PositionImpact
    {
        Opening = 0,
        Closing = 1,
        Open = Opening,
        Close = Closing
    }
}
