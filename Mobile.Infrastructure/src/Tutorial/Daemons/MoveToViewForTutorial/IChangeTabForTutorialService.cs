/*
 * Changes the tab toward the given top view model and tab when needed, and returns a bool result.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public interface IChangeTabForTutorialService
    {
        Task<bool> ChangeTabIfNeeded(ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel);
    }
}
