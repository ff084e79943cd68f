using System.Threading.Tasks;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindSymbol
{
    /// <summary>
    /// The screen completes TaskCompletionSource with the picked symbol, or null when left without one.
    /// </summary>
    public class FindSymbolTreeViewModelParameters
    {
        public TaskCompletionSource<ILightSymbol?> TaskCompletionSource { get; set; }
    }
}
