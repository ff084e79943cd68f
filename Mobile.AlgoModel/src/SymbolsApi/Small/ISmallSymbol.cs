using Mobile.Indicators.SymbolsAPI;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    /// <summary>
    /// A symbol on the indicator side: its info once loaded, and whether its quotes come in.
    /// </summary>
    public interface ISmallSymbol : SymbolInfo
    {
        SymbolInfo Info { get; set; }

        bool IsSubscribed { get; set; }
    }
}
