/*
 * Produces the menu item view models inside an IUIThreadCollection rather than a plain sequence.
 */
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Services.Navigation.Factory
{
	public interface IMenuItemsObservableCollectionFactory
	{
		IUIThreadCollection<IMenuItemViewModelBase> Create();
	}
}
