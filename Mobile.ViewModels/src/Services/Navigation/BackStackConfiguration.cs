/*
 * Holds an ordered, read-only list of back-stack items. The sequence passed in is copied into a
 * new list, so later changes to the caller's collection don't reach BackStack.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Services.Navigation
{
    public class BackStackConfiguration : IBackStackConfiguration
    {
        public BackStackConfiguration(IEnumerable<IBackStackConfigurationItem> backStack)
        {
            BackStack = new ReadOnlyCollection<IBackStackConfigurationItem>(new List<IBackStackConfigurationItem>(backStack));
        }

        /// <summary>
        /// The cast picks the IEnumerable constructor rather than this one.
        /// </summary>
        public BackStackConfiguration(params IBackStackConfigurationItem[] backStack)
            : this((IEnumerable<IBackStackConfigurationItem>)backStack)
        {
        }

        public IReadOnlyList<IBackStackConfigurationItem> BackStack { get; }
    }
}
