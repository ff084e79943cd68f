/*
 * Marker interface giving the symbol market range validator its own type.
 */
namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    public interface ISymbolMarketRangeViewModelValidator : Mobile.ViewModels.Validation.IAbstractValidator
    {
    }
}
