/*
 * Entry price validatable value source specialised for positions; it declares nothing new.
 */
namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    public interface IPositionEntryPriceValidatableValueSource : IEntryPriceValidatableValueSource
    {
    }
}
