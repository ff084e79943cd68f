/*
 * Disposable, change-notifying action bar: a plain title, account and symbol selectors, the
 * top-right buttons, the title view type and the combined ActionBarState flags.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.ViewModels.Controls.ActionBar
{
	public interface IActionBarViewModel : INotifyPropertyChanged, IDisposable
	{
		string PlainTitle { get; }
		ILinkedAccountsSelectorViewModel TraderAccountsSelectorViewModel { get; }
		ISymbolSelectorViewModel SymbolSelectorViewModel { get; }
		TitleViewType TitleViewType { get; }
		ITopRightButtonsViewModel TopRightButtonsViewModel { get; }
		ActionBarState State { get; }
	}
}
