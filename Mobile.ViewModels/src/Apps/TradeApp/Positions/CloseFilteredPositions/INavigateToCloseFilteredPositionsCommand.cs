/*
 * Marker subtype of IMobileCommand that adds no members of its own.
 */
using Mobile.ViewModels.Services.Navigation;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public interface INavigateToCloseFilteredPositionsCommand : IMobileCommand
    {
    }
}
