/*
 * Produces the menu item view models as an enumerable.
 */
using Mobile.ViewModels.Apps.Menu;
using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Navigation.Factory
{
	public interface IMenuItemsCollectionFactory
	{
		IEnumerable<IMenuItemViewModelBase> Create();
	}
}
