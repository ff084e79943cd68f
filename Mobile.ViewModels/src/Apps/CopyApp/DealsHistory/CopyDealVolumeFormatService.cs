/*
 * Formats a copy deal's volume either as a plain volume string or, when the account trades in
 * lots, as a lot count built from the deal's lot size.
 */
using Core.Container.Attributes;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.Domain.Copy.StrategyProviders.History;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory
{
    public interface ICopyDealVolumeFormatService
    {
        string FormatVolume(decimal volume, ICopyDeal copyDeal, AssetType assetType, bool tradeInLots, string? units);
    }

    [Export(InstanceKind.Instance, typeof(ICopyDealVolumeFormatService))]
    public class CopyDealVolumeFormatService : ICopyDealVolumeFormatService
    {
        private readonly ILotFormatter _lotFormatter;

        public CopyDealVolumeFormatService(ILotFormatter lotFormatter)
        {
            _lotFormatter = lotFormatter;
        }

        public string FormatVolume(decimal volume, ICopyDeal copyDeal, AssetType assetType, bool tradeInLots,
            string? units)
        {
            // Only the lot path reads copyDeal; the plain path uses the asset type and the
            // optional units instead.
            if (!tradeInLots)
            {
                return SizeFormatHelper.ConvertToLongVolumeString(volume, assetType, units);
            }

            // Size.FromVolume turns the raw volume into a size against the deal's LotSize before
            // the lot formatter renders it.
            return _lotFormatter.Format(Size.FromVolume(volume, copyDeal.LotSize), true);
        }
    }
}
