namespace Mobile.Infrastructure.Server.Trading.Vwap
{
    /// <summary>
    /// The registered <see cref="IDesiredVwapCalculationService"/>; the contract has no members yet (nothing calls it).
    /// </summary>
    public sealed class DesiredVwapCalculationServiceProvider : IDesiredVwapCalculationService
    {
    }
}
