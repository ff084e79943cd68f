using Core.Container.Attributes;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    public interface IAggregatePositionsToolbarItemViewModel : IToolbarItemViewModel
    {
        TabToolbarItemKind Kind { get; }
    }
}
