/*
 * Immutable pair naming a screen the tutorial expects: a top view model type and an optional tab
 * view model type, where null means any tab is accepted.
 */
using System;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public class TopViewModelAndCurrentTabViewModel : ITopViewModelAndCurrentTabViewModel
    {
        public TopViewModelAndCurrentTabViewModel(Type topViewModelType, Type currentTabViewModelType)
        {
            TopViewModelType = topViewModelType;
            CurrentTabViewModelType = currentTabViewModelType;
        }

        public Type TopViewModelType { get; }
        public Type CurrentTabViewModelType { get; }
    }
}
