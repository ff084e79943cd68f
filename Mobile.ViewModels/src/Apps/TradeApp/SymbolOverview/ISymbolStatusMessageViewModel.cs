/*
 * Declares a symbol status message made of its text and a visibility flag.
 */
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public interface ISymbolStatusMessageViewModel : IViewModel
    {
        bool IsMessageVisible { get; }
        string Message { get; }
    }
}
