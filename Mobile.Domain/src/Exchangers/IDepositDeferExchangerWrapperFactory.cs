/*
 * Creates deferred exchangers from a given from-asset or a given to-asset.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers.Defer;

namespace Mobile.Domain.Exchangers
{
    public interface IDepositDeferExchangerWrapperFactory
    {
        IDeferExchanger CreateExchangerForFromAsset(IAsset fromAsset);
        IDeferExchanger CreateExchangerForToAsset(IAsset toAsset);
    }
}
