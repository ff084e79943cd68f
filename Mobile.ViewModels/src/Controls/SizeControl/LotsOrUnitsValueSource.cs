/*
 * Supplies the trading mode for the asset class of the symbol in the shared symbol context, on the
 * main thread, and invalidates it whenever that symbol changes.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// One instance is shared within each parent fork.
    /// </summary>
    [Export(InstanceKind.SharedPerParentFork, typeof(ILotsOrUnitsValueSource))]
    public sealed class LotsOrUnitsValueSource : ValueSourcePerDependency<AssetClassTradingMode>, ILotsOrUnitsValueSource
    {
        private readonly IAssetClassSettingsService _assetClassSettingsService;
        private readonly ISymbolContext _symbolContext;

        public LotsOrUnitsValueSource(ISymbolContext symbolContext, IAssetClassSettingsService assetClassSettingsService) : base(ThreadKind.MainThread)
        {
            _symbolContext = symbolContext;
            _assetClassSettingsService = assetClassSettingsService;
            // Each symbol change invalidates the value, so the mode follows the newly selected
            // symbol; the subscription is removed in Dispose.
            _symbolContext.ValueChanged += Invalidate;
        }

        public override void Dispose()
        {
            // Unsubscribing first keeps a later symbol change from invalidating a disposed source.
            _symbolContext.ValueChanged -= Invalidate;
            base.Dispose();
        }

        protected override AssetClassTradingMode CalculateValue()
        {
            // Expects a symbol in the context; the trading mode comes from the settings of its
            // asset class.
            var symbol = _symbolContext.Value!;
            return _assetClassSettingsService.GetSettings(symbol.AssetClass).TradingMode;
        }
    }
}
