/*
 * Detects one default currency code without taking any input.
 */
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Account
{
    public interface IDefaultCurrencyDetectingService : IReadyStatusProvider
    {
        string DetectDefaultCurrency();
    }
}
