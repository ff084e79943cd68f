/*
 * Creates the position action view model for a blotter item from the item, the position id and the
 * trader account it belongs to.
 */
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public interface IPositionActionViewModelFactory
    {
        IPositionActionViewModel Create(
            IBlotterItem blotterItem, 
            long blotterPositionId, 
            ICIdTraderAccount blotterTraderAccount);
    }
}
