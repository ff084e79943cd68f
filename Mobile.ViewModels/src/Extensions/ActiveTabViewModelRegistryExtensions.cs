/*
 * Registers or unregisters a batch of tab view models with the active tab registry, working
 * through them in sequence order.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels.Extensions
{
    public static class ActiveTabViewModelRegistryExtensions
    {
        public static void RegisterAll(this IActiveTabViewModelRegistry registry, IEnumerable<ITabViewModel> viewModels)
        {
            foreach (var viewModel in viewModels)
            {
                registry.Register(viewModel);
            }
        }

        public static void UnregisterAndDisposeAll(this IActiveTabViewModelRegistry registry, IEnumerable<ITabViewModel> viewModels)
        {
            foreach (var viewModel in viewModels)
            {
                // Each tab leaves the registry before it is disposed. Tabs that do not implement
                // IDisposable are only unregistered.
                registry.Unregister(viewModel);
                (viewModel as IDisposable)?.Dispose();
            }
        }
    }
}
