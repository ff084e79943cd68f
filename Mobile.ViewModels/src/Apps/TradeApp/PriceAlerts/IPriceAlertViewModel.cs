/*
 * Declares one row of the price alerts list. It has the wrapped alert, its symbol name and a
 * thread-safe symbol status source, and the price as both a decimal and a formatted string. It
 * also has the condition text and commands to cancel the alert or select its symbol.
 */
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources.Threading;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface IPriceAlertViewModel : IViewModel, System.IDisposable
    {
        IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
        string SymbolName { get; }
        IMobileCommand CancelPriceAlertCommand { get; }
        IMobileCommand SelectSymbolCommand { get; }
        IPriceAlert PriceAlert { get; }
        decimal Price { get; }
        string PriceString { get; }
        string ConditionString { get; }
    }
}
