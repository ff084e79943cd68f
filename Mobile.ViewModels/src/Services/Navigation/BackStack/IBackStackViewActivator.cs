/*
 * Creates the view that displays a given back-stack item.
 */
namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface IBackStackViewActivator
	{
		IBackStackView Create(IBackStackItem backStackItem);
	}
}
