namespace Mobile.Infrastructure.Server.Trading
{
    /// <summary>
    /// Registered for a position's additional channels; no caller uses it.
    /// </summary>
    public interface IAdditionalChannelProvider
    {
    }
}
