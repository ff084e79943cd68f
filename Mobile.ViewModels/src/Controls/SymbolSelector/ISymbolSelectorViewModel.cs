/*
 * Bindable contract for the whole picker: a list of item view models, a settable current selection
 * and a select command, with change notification and disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
	public interface ISymbolSelectorViewModel : INotifyPropertyChanged, IDisposable
	{
		IList<ISymbolSelectorItemViewModel> Symbols { get; }
		ISymbolSelectorItemViewModel SelectedSymbol { get; set; }

		IMobileCommand SelectSymbolCommand { get; }
	}
}
