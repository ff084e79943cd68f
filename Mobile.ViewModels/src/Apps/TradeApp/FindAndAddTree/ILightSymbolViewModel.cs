/*
 * Row for one light symbol in the find-and-add tree. It holds the name, the description, a select
 * command, and an includable-symbol view model that toggles inclusion.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public interface ILightSymbolViewModel : INotifyPropertyChanged, IDisposable
    {
        string Name { get; }
        string Description { get; }
        ILightSymbol Symbol { get; }

        IMobileCommand SelectCommand { get; }
        IIncludableSymbolViewModel IncludableSymbolViewModel { get; }
    }
}
