/*
 * Finds a symbol asynchronously; the task's result may be null, as ItemCanBeNull marks.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindSymbol
{
    public interface IFindSymbolService
    {
        [ItemCanBeNull]
        Task<ILightSymbol> FindSymbolAsync();
    }
}
