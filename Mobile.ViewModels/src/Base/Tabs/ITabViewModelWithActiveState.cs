/*
 * Tab with OnActivated and OnDeactivated callbacks for changes in its active state.
 */
namespace Mobile.ViewModels.Base.Tabs
{
    public interface ITabViewModelWithActiveState : ITabViewModel
    {
        void OnActivated();
        void OnDeactivated();
    }
}
