/*
 * A view that carries a settable back-stack item and has an Initialize step.
 */
namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface IBackStackView
	{
		IBackStackItem BackStackItem { get; set; }
		void Initialize();
	}
}
