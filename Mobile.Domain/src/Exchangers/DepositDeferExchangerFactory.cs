/*
 * Creates deferred exchangers that convert an asset into or out of the deposit asset, and hands
 * every request to an injected wrapper factory. The Export attribute registers one shared instance
 * under IDepositDeferExchangerFactory. The two direction-specific methods and the switch in
 * CreateExchanger reach the same two wrapper calls, so matching directions give the same result.
 */
namespace Mobile.Domain.Exchangers
{
    using System;

    using Account;

    using Core.Container.Attributes;

    using Symbols;
    using Symbols.Exchangers.Defer;

    [Export(InstanceKind.SingleInstance, typeof(IDepositDeferExchangerFactory))]
    public class DepositDeferExchangerFactory : IDepositDeferExchangerFactory
    {
        private readonly IDepositDeferExchangerWrapperFactory _deferExchangerWrapperFactory;

        public DepositDeferExchangerFactory(IDepositDeferExchangerWrapperFactory deferExchangerWrapperFactory)
        {
            _deferExchangerWrapperFactory = deferExchangerWrapperFactory;
        }

        public IDeferExchanger CreateExchangerToDepositAssetFrom(IAsset fromAsset)
        {
            return _deferExchangerWrapperFactory.CreateExchangerForFromAsset(fromAsset);
        }

        public IDeferExchanger CreateExchangerFromDepositAssetTo(IAsset toAsset)
        {
            return _deferExchangerWrapperFactory.CreateExchangerForToAsset(toAsset);
        }

        /// <summary>
        /// ToDepositAssetFrom goes to the from-asset wrapper call and FromDepositAssetTo to the
        /// to-asset call; any other value, such as an undefined integer cast to the enum, throws an
        /// ArgumentException with no message.
        /// </summary>
        public IDeferExchanger CreateExchanger(IAsset asset, ExchangeDirection exchangeDirection)
        {
            switch (exchangeDirection)
            {
                case ExchangeDirection.ToDepositAssetFrom:
                    return _deferExchangerWrapperFactory.CreateExchangerForFromAsset(asset);
                case ExchangeDirection.FromDepositAssetTo:
                    return _deferExchangerWrapperFactory.CreateExchangerForToAsset(asset);
                default:
                    throw new ArgumentException();
            }
        }
    }
}
