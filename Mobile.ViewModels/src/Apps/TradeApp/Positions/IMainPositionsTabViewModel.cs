/*
 * Marker contract for the main positions tab; it adds no members.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IMainPositionsTabViewModel : IPositionsTabViewModel
    {
    }
}
