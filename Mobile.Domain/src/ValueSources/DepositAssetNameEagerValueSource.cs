using System;
using Core.Tools.Threading;
using Mobile.Domain.Assets.DepositAsset;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// The name of the current account's deposit asset, empty while it is not known; re-read whenever the
    /// deposit asset provider becomes ready or not ready.
    /// </summary>
    public sealed class DepositAssetNameEagerValueSource : AbstractValueSource<string>, IDepositAssetNameEagerValueSource
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private string _value;

        public DepositAssetNameEagerValueSource(IDepositAssetProvider depositAssetProvider) : base(ThreadKind.Main)
        {
            _depositAssetProvider = depositAssetProvider;
            _value = CalculateValue();
            _depositAssetProvider.IsReadyChanged += OnIsReadyChanged;
        }

        public override string Value => _value;

        private string CalculateValue()
        {
            var asset = _depositAssetProvider.IsReady ? _depositAssetProvider.DepositAsset : null;
            return asset == null ? string.Empty : asset.Name;
        }

        private void OnIsReadyChanged()
        {
            var value = CalculateValue();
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
