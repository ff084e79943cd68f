namespace Mobile.Infrastructure.Server.Trading.Protection
{
    /// <summary>
    /// The registered <see cref="ICompareProtectionService"/>; the contract has no members yet (nothing calls it).
    /// </summary>
    public sealed class CompareProtectionService : ICompareProtectionService
    {
    }
}
