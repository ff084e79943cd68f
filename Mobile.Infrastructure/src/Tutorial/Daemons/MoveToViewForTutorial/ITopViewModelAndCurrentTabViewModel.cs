/*
 * Pairs a top view model type with a current tab view model type; the tab type can be null.
 */
using JetBrains.Annotations;
using System;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public interface ITopViewModelAndCurrentTabViewModel
    {
        Type TopViewModelType { get; }

        [CanBeNull]
        Type CurrentTabViewModelType { get; }
    }
}
