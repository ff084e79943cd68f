/*
 * A disposable offset item with a numeric Id and a command that opens it.
 */
using Core.Binding.Core;
namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
    public interface IDealOffsetViewModel : System.IDisposable
    {
        long Id { get; }
        Core.Binding.Core.IMobileCommand OpenCommand { get; }
    }
}
