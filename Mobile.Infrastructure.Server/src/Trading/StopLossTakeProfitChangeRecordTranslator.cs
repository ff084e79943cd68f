namespace Mobile.Infrastructure.Server.Trading
{
    /// <summary>
    /// The registered <see cref="IStopLossTakeProfitChangeRecordTranslator"/>; the contract has no members yet (nothing calls it).
    /// </summary>
    public sealed class StopLossTakeProfitChangeRecordTranslator : IStopLossTakeProfitChangeRecordTranslator
    {
    }
}
