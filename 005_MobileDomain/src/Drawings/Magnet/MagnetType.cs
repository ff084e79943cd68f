namespace Mobile.Domain.Drawings.Magnet
{
    /// <summary>
    /// How strongly anchors snap to prices.
    /// </summary>
    public enum MagnetType
    {
        Disabled = 0,
        Weak = 1,
        Strong = 2
    }
}
