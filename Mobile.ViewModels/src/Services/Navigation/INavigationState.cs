/*
 * A single settable flag that says whether navigation is locked.
 */
namespace Mobile.ViewModels.Services.Navigation
{
	public interface INavigationState
	{
		bool IsLocked { get; set; }
	}
}
