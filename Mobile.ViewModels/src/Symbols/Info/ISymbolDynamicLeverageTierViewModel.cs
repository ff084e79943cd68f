/*
 * One leverage tier row with preformatted leverage and volume strings and property change
 * notification.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolDynamicLeverageTierViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        string Leverage { get; }
        string Volume { get; }
    }
}
