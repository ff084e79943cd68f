using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers;
using Mobile.Domain.Symbols.Exchangers.Defer;

namespace Mobile.Domain.Exchangers
{
    /// <summary>
    /// Exchangers between an asset and the current account's deposit asset, in either direction. The deposit
    /// asset must be known (the deposit asset provider ready).
    /// </summary>
    public class DepositDeferExchangerWrapperFactory : IDepositDeferExchangerWrapperFactory
    {
        private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly IDepositAssetProvider _depositAssetProvider;

        public DepositDeferExchangerWrapperFactory(IDeferExchangerFactory deferExchangerFactory, IDepositAssetProvider depositAssetProvider)
        {
            _deferExchangerFactory = deferExchangerFactory;
            _depositAssetProvider = depositAssetProvider;
        }

        public IDeferExchanger CreateExchangerForFromAsset(IAsset fromAsset)
        {
            return _deferExchangerFactory.CreateExchanger(fromAsset, _depositAssetProvider.DepositAsset);
        }

        public IDeferExchanger CreateExchangerForToAsset(IAsset toAsset)
        {
            // None while the deposit asset is not known yet (after a reconnection the asset list comes before the trader).
            return _depositAssetProvider.IsReady ? _deferExchangerFactory.CreateExchanger(_depositAssetProvider.DepositAsset, toAsset) : null;
        }
    }
}
