namespace Mobile.Infrastructure.Server.Trading
{
    /// <summary>
    /// The registered <see cref="IAdditionalChannelProvider"/>; the contract has no members yet (nothing calls it).
    /// </summary>
    public sealed class AdditionalChannelProvider : IAdditionalChannelProvider
    {
    }
}
