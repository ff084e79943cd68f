using System;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Services.Navigation.Registry
{
    public static class LazyTabViewModelExtensions
    {
        /// <summary>
        /// Creates the tab on first use and registers it, so the registry knows every tab handed out;
        /// later calls return the same tab, registered once (the light and the full tab lists share tabs).
        /// </summary>
        public static T CreateAndRegister<T>(this Lazy<T> lazyTab, IActiveTabViewModelRegistry registry) where T : ITabViewModel
        {
            if (lazyTab.IsValueCreated)
                return lazyTab.Value;

            var tab = lazyTab.Value;
            registry.Register(tab);
            return tab;
        }

        /// <summary>
        /// A tab that was never created stays uncreated.
        /// </summary>
        public static void UnregisterAndDisposeIfCreated<T>(this Lazy<T> lazyTab, IActiveTabViewModelRegistry registry) where T : ITabViewModel
        {
            if (!lazyTab.IsValueCreated)
                return;

            registry.Unregister(lazyTab.Value);
            (lazyTab.Value as IDisposable)?.Dispose();
        }
    }
}
