/*
 * Main-thread back stack as a read-only observable list that this interface changes only through
 * Push and Delete.
 */
using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface IMainThreadBackStack
	{
		ReadOnlyObservableCollection<IBackStackItem> BackStack { get; }
		void Push(IBackStackItem viewModel);
		void Delete(IBackStackItem viewModel);
	}
}
