using Mobile.Indicators.SymbolsAPI;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    /// <inheritdoc />
    public record SmallSymbolInfo(string Name, double PipSize, int Digits) : SymbolInfo;
}
