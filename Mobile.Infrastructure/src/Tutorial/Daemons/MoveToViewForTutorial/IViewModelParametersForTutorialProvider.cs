/*
 * Builds an untyped parameter object for a given view model pair, asynchronously.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public interface IViewModelParametersForTutorialProvider
    {
        Task<object> Get(ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel);
    }
}
