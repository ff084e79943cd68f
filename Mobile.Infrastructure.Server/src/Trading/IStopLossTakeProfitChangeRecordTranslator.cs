namespace Mobile.Infrastructure.Server.Trading
{
    /// <summary>
    /// Registered for translating stop loss and take profit changes into records; no caller uses it.
    /// </summary>
    public interface IStopLossTakeProfitChangeRecordTranslator
    {
    }
}
