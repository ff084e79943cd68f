/*
 * Builds the three kinds of menu item view model: navigation entries tied to a view model type,
 * entries that run a given command, and separators.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.Factory
{
	public interface IMenuItemViewModelFactory
	{
		/// <summary>
		/// The title comes as a Func&lt;string&gt;, so it is read when needed rather than fixed at
		/// creation; isVisible defaults to true.
		/// </summary>
		IMenuItemViewModelBase CreateNavigationItem<TViewModel>(Func<string> getTitle, MenuIconType? menuIconType, bool isVisible = true)
			where TViewModel : INavigatableViewModel;

		IMenuItemViewModelBase CreateItem(Func<string> getTitle, IMobileCommand command, MenuIconType? menuIconType = null, bool isVisible = true);

		IMenuItemViewModelBase CreateSeparator();
	}
}
