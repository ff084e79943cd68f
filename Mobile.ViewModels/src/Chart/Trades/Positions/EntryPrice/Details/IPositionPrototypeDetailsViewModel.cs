/*
 * Contract for a position prototype's details view model; it adds no members.
 */
namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    public interface IPositionPrototypeDetailsViewModel : IPositionDetailsViewModel
    {
    }
}
