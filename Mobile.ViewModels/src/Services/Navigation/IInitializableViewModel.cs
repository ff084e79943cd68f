/*
 * A navigatable view model that is initialized asynchronously with an untyped parameter and
 * reports whether a second initialization is allowed.
 */
using Mobile.ViewModels.Base;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IInitializableViewModel : INavigatableViewModel
	{
		bool IsSecondInitializationAllowed { get; }
		Task InitializeAsync(object parameter);
	}
}
