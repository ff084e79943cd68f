/*
 * Supplies the swap section's titles and unit labels. The long, short, triple-swap and pips labels
 * are read from the broker-specific strings provider on every access. The points label always
 * comes from the shared MobileStrings resources, whatever the broker.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Symbols.Info.Providers.Swap;

namespace Mobile.ViewModels.Localization;

[Core.Container.Attributes.Export(typeof(ISwapPropertiesConfiguration))]
public class MobileSwapPropertiesConfiguration : ISwapPropertiesConfiguration
{
    private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;

    public MobileSwapPropertiesConfiguration(IBrokerSpecificStringsProvider brokerSpecificStringsProvider) => _brokerSpecificStringsProvider = brokerSpecificStringsProvider;

    public string SwapLongTitle => _brokerSpecificStringsProvider.SwapLong;
    public string SwapShortTitle => _brokerSpecificStringsProvider.SwapShort;
    public string ThreeDaysSwapsTitle => _brokerSpecificStringsProvider.ThreeDaysSwaps;
    public string PipsString => _brokerSpecificStringsProvider.PipsAsObjective;
    public string PointsString => MobileStrings.Points;
}
