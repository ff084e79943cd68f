/*
 * Supplies the symbol size section's titles and visibility flags. Titles are read from the
 * broker-specific strings provider on each access. The flags combine a build-time broker switch
 * with the current trading account's type, which is re-read every time, so their values follow
 * whatever account the repository holds.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.ViewModels.Symbols.Info.Providers.Size;

namespace Mobile.ViewModels.Localization;

[Core.Container.Attributes.Export(typeof(ISymbolSizePropertiesConfiguration))]
public class MobileSymbolSizePropertiesConfiguration : ISymbolSizePropertiesConfiguration
{
    private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

    public MobileSymbolSizePropertiesConfiguration(IBrokerSpecificStringsProvider brokerSpecificStringsProvider, IBuildConfiguration buildConfiguration, ITradingAccountInfoRepository tradingAccountInfoRepository)
    {
        _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
        _buildConfiguration = buildConfiguration;
        _tradingAccountInfoRepository = tradingAccountInfoRepository;
    }

    public string MinimumTradeQuantityTitle => _brokerSpecificStringsProvider.MinimumTradeQuantity;
    public string MaximumTradeQuantityTitle => _brokerSpecificStringsProvider.MaximumTradeQuantity;
    public string MinimumTradeVolumeTitle => _brokerSpecificStringsProvider.MinimumTradeVolume;
    public string MaximumTradeVolumeTitle => _brokerSpecificStringsProvider.MaximumTradeVolume;
    public string MinimumTradeSizeTitle => _brokerSpecificStringsProvider.MinimumTradeSize;
    public string MaximumTradeSizeTitle => _brokerSpecificStringsProvider.MaximumTradeSize;

    /// <summary>
    /// On the Elronex broker, commission and maximum size are hidden; every other broker shows
    /// both.
    /// </summary>
    public bool IsCommissionVisible => !_buildConfiguration.IsElronexBroker;
    /// <summary>
    /// Uses the same build flag and rule as IsCommissionVisible, so the two are always equal.
    /// </summary>
    public bool IsMaximumSizeVisible => !_buildConfiguration.IsElronexBroker;
    /// <summary>
    /// Lot size is hidden only when the broker is Elronex and the account is spread betting; any
    /// other mix shows it.
    /// </summary>
    public bool IsLotSizeVisible => !_buildConfiguration.IsElronexBroker || _tradingAccountInfoRepository.TradingAccountInfo.TraderAccountType != AccountType.SpreadBetting;

    /// <summary>
    /// Stakes are used exactly for spread betting accounts, and the build configuration plays no
    /// part. For example, a spread betting account on the broker that hides lot size gets UseStakes
    /// true and IsLotSizeVisible false, while on any other broker both are true.
    /// </summary>
    public bool UseStakes => _tradingAccountInfoRepository.TradingAccountInfo.TraderAccountType == AccountType.SpreadBetting;
}
