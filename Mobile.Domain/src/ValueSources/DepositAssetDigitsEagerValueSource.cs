/*
 * Tracks the deposit asset's digit count, computing it once at construction and again on each
 * ready change, and invalidating only when the number actually differs.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.Assets.DepositAsset;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// The digits of the current account's deposit asset, 2 while it is not known; re-read whenever the
    /// deposit asset provider becomes ready or not ready.
    /// </summary>
    public sealed class DepositAssetDigitsEagerValueSource : AbstractValueSource<int>, IDepositAssetDigitsEagerValueSource
    {
        private const int DefaultDigits = 2;

        private readonly IDepositAssetProvider _depositAssetProvider;
        private int _value;

        public DepositAssetDigitsEagerValueSource(IDepositAssetProvider depositAssetProvider) : base(ThreadKind.Main)
        {
            _depositAssetProvider = depositAssetProvider;
            // Computed before subscribing, so Value is already set when the first ready change
            // arrives.
            _value = CalculateValue();
            _depositAssetProvider.IsReadyChanged += OnIsReadyChanged;
        }

        public override int Value => _value;

        private int CalculateValue()
        {
            var asset = _depositAssetProvider.IsReady ? _depositAssetProvider.DepositAsset : null;
            // Falls back to 2 when the provider is not ready, the asset is null or its Info is
            // null.
            return asset == null ? DefaultDigits : asset.Info?.Digits ?? DefaultDigits;
        }

        private void OnIsReadyChanged()
        {
            var value = CalculateValue();
            // Equal values return without Invalidate, so a ready change that leaves the digits at
            // 2 notifies nobody.
            if (Equals(value, _value))
                return;
            _value = value;
            Invalidate();
        }

        public void Dispose()
        {
            _depositAssetProvider.IsReadyChanged -= OnIsReadyChanged;
        }
    }
}
