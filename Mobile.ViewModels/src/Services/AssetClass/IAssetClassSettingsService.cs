/*
 * Two lookups of asset class settings, one of them named writable; both return the same interface
 * type.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Services.AssetClass
{
    public interface IAssetClassSettingsService
    {
        IAssetClassSettings GetSettings(IAssetClass assetClass);

        IAssetClassSettings GetWritableSettings(IAssetClass assetClass);
    }
}
