/*
 * Maps the symbol info page's three base titles onto the broker-specific texts. The provider is
 * read on every get, so these titles always match its Symbol, SymbolDescription and
 * SymbolInfoMinimumChange.
 */
using Mobile.ViewModels.Symbols.Info.Providers.Base;

namespace Mobile.ViewModels.Localization;

/// <summary>
/// Basic symbol info titles, all taken from the broker-specific texts.
/// </summary>
[Core.Container.Attributes.Export(typeof(IBasePropertiesConfiguration))]
public class MobileBasePropertiesConfiguration : IBasePropertiesConfiguration
{
    private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;

    public MobileBasePropertiesConfiguration(IBrokerSpecificStringsProvider brokerSpecificStringsProvider) => _brokerSpecificStringsProvider = brokerSpecificStringsProvider;

    /// <summary>
    /// With the broker flag set this reads "Instrument", and DescriptionTitle reads "Instrument
    /// Description".
    /// </summary>
    public string SymbolTitle => _brokerSpecificStringsProvider.Symbol;
    public string DescriptionTitle => _brokerSpecificStringsProvider.SymbolDescription;
    public string MinimumChangeTitle => _brokerSpecificStringsProvider.SymbolInfoMinimumChange;
}
