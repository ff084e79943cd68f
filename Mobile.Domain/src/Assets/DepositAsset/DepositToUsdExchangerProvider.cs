/*
 * Keeps a deferred exchanger from the deposit asset to USD, rebuilt each time the USD asset
 * provider's readiness changes. When the provider is not ready, or has no USD asset, Value is
 * null. Each replacement disposes the old exchanger and raises Changed with the new one, null
 * included. Readiness itself is wrapped from the USD asset provider through the base class.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Exchangers;
using Mobile.Domain.Symbols.Exchangers.Defer;

namespace Mobile.Domain.Assets.DepositAsset
{
    [Export(typeof(IDepositToUsdExchangerProvider), InstanceKind.PerDependency)]
    public class DepositToUsdExchangerProvider : ReadyStatusWrapper, IDepositToUsdExchangerProvider
    {
        private readonly IDepositDeferExchangerFactory _depositDeferExchangerFactory;
        private readonly IUsdAssetProvider _usdAssetProvider;
        private IDeferExchanger _value;

        public DepositToUsdExchangerProvider(
            IDepositDeferExchangerFactory depositDeferExchangerFactory, IUsdAssetProvider usdAssetProvider)
            : base(usdAssetProvider)
        {
            _depositDeferExchangerFactory = depositDeferExchangerFactory;
            _usdAssetProvider = usdAssetProvider;


            // Subscribes before the first Calculate so a readiness change after construction is
            // not missed; the first Calculate covers a provider that is already ready.
            _usdAssetProvider.IsReadyChanged += Calculate;
            Calculate();
        }

        public IDeferExchanger Value
        {
            get => _value;
            // Owns the exchanger: the previous one is disposed before being replaced. Changed is
            // raised even when null is replaced by null.
            private set
            {
                _value?.Dispose();
                _value = value;

                Changed.Raise(_value);
            }
        }

        public event Action<IDeferExchanger> Changed;

        private void Calculate()
        {
            Value = CalculateValue();
        }

        private IDeferExchanger CalculateValue()
        {
            // Must come before reading UsdAsset, whose getter throws while the provider is not
            // ready.
            if (!_usdAssetProvider.IsReady)
                return null;

            if (_usdAssetProvider.UsdAsset == null)
                return null;

            var usdAsset = _usdAssetProvider.UsdAsset;

            return _depositDeferExchangerFactory.CreateExchanger(usdAsset, ExchangeDirection.FromDepositAssetTo);
        }

        /// <summary>
        /// Disposes the current exchanger without raising Changed.
        /// </summary>
        public override void Dispose()
        {
            _usdAssetProvider.IsReadyChanged -= Calculate;
            _value?.Dispose();
            base.Dispose();
        }
    }
}
