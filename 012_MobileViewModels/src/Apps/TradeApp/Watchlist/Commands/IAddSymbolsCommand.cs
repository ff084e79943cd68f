using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands
{
    public interface IAddSymbolsCommand
    {
    }
}
