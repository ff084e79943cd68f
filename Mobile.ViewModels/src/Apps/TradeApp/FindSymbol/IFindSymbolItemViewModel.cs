/*
 * Row for one light symbol in the find-symbol tree, with name, description, the symbol and a
 * select command.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindSymbol
{
	public interface IFindSymbolItemViewModel : INotifyPropertyChanged, IDisposable
	{
		string Name { get; }
		string Description { get; }
		ILightSymbol Symbol { get; }

		IMobileCommand SelectCommand { get; }
	}
}
