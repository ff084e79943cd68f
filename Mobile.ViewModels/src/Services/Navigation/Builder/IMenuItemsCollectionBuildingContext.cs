/*
 * Fluent menu builder in which each Add call returns the context so calls can chain, and Build
 * ends the chain with the collected items as an array.
 */
using Mobile.ViewModels.Apps.Menu;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.Services.Navigation.Builder
{
	public interface IMenuItemsCollectionBuildingContext
	{
		IMenuItemsCollectionBuildingContext AddItem(IMenuItemViewModelBase viewModel);

		IMenuItemsCollectionBuildingContext AddSeparator();

		/// <summary>
		/// Adds an item that navigates to TViewModel; the title comes from a delegate, the icon may
		/// be null, and isVisible defaults to true.
		/// </summary>
		IMenuItemsCollectionBuildingContext AddNavigationItem<TViewModel>(Func<string> getTitle, MenuIconType? menuIconType, bool isVisible = true) where TViewModel : INavigatableViewModel;

		IMenuItemsCollectionBuildingContext AddItem(Func<string> getTitle, IMobileCommand command, MenuIconType? menuIconType = null, bool isVisible = true);

		IMenuItemViewModelBase[] Build();
	}
}
