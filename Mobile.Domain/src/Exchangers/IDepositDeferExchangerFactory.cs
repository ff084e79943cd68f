/*
 * Creates deferred exchangers between the deposit asset and another asset. The direction is fixed
 * by which method is called, or passed in as an ExchangeDirection.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers.Defer;

namespace Mobile.Domain.Exchangers
{
    public interface IDepositDeferExchangerFactory
    {
        IDeferExchanger CreateExchangerFromDepositAssetTo(IAsset toAsset);

        IDeferExchanger CreateExchangerToDepositAssetFrom(IAsset fromAsset);

        IDeferExchanger CreateExchanger(IAsset asset, ExchangeDirection exchangeDirection);
    }
}
