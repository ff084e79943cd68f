using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Account
{
    /// <summary>
    /// Gives the current trading account info and has extended ready status.
    /// </summary>
    public interface ITradingAccountInfoRepository : IReadyStatusProviderExtended
    {
        ITradingAccountInfo TradingAccountInfo { get; }
    }
}
