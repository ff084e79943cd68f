/*
 * Parameter object carrying only the symbol name, which must be set at initialization.
 */
namespace Mobile.ViewModels.Chart.IndicatorList
{
    public class IndicatorCollectionViewModelParameters
    {
        public string SymbolName { get; init; } = null!;
    }
}
