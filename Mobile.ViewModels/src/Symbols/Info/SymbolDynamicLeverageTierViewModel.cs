/*
 * Holds one row of a dynamic leverage tier table as an already formatted volume and leverage pair.
 * Both values are fixed at construction, and PropertyChanged is declared but not raised here.
 */
using System.ComponentModel;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Symbols.Info
{
    [Export(InstanceKind.Empty, typeof(ISymbolDynamicLeverageTierViewModel))]
    public class SymbolDynamicLeverageTierViewModel : ISymbolDynamicLeverageTierViewModel, INotifyPropertyChanged
    {
        public SymbolDynamicLeverageTierViewModel(string volume, string leverage)
        {
            Volume = volume;
            Leverage = leverage;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        public string Leverage { get; }
        public string Volume { get; }
    }
}
