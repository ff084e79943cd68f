/*
 * Holds a single settable lock flag; with a transient export, each resolution gets its own
 * instance.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.Transient, typeof(INavigationState))]
    public sealed class NavigationState : INavigationState
    {
        public bool IsLocked { get; set; }
    }
}
