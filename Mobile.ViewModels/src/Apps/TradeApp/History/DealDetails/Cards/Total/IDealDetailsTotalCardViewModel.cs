/*
 * Total card: the symbol's name and description, the trade direction as text and as TradeSide,
 * volume and quantity strings, and a flag that says whether volume is shown.
 */
using System.ComponentModel;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total
{
    public interface IDealDetailsTotalCardViewModel : IViewModel, INotifyPropertyChanged
    {
        string SymbolName { get; }
        string SymbolDescription { get; }
        string DirectionString { get; }
        TradeSide Direction { get; }
        string Volume { get; }
        string Quantity { get; }

        bool IsVolumeVisible { get; }
    }
}
