/*
 * Implements IExchangeRateProvider without adding members of its own.
 */
namespace Mobile.AlgoModel.SymbolsApi.Big
{
    public class ExchangeRateProvider : IExchangeRateProvider
    {
    }
}
