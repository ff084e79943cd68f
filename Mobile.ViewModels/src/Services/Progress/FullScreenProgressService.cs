/*
 * Counts running progress items in two independent lists, one for the shade and one for the
 * loader. The matching change event is raised only when a list goes from empty to non-empty or
 * back, after the list has changed, so handlers read the new visibility.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Services.Progress
{
    /// <summary>
    /// The shade and the loader each stay visible while at least one of their progress items is running.
    /// </summary>
    public class FullScreenProgressService : IFullScreenProgressService
    {
        private readonly List<IProgressItem> _shadeItems = new List<IProgressItem>();
        private readonly List<IProgressItem> _loaderItems = new List<IProgressItem>();

        public bool IsLoaderVisible => _loaderItems.Count > 0;

        public bool IsShadeVisible => _shadeItems.Count > 0;

        public event Action IsLoaderVisibleChanged;

        public event Action IsShadeVisibleChanged;

        public IProgressItem DisplayShade()
        {
            return Display(_shadeItems, () => IsShadeVisibleChanged.Raise());
        }

        public IProgressItem DisplayLoader()
        {
            return Display(_loaderItems, () => IsLoaderVisibleChanged.Raise());
        }

        private static IProgressItem Display(List<IProgressItem> items, Action raiseVisibleChanged)
        {
            var item = new ProgressItem();
            items.Add(item);
            // Only the first item raises the event: with one loader shown, showing a second one
            // adds it silently.
            if (items.Count == 1)
            {
                raiseVisibleChanged();
            }

            item.Stopped += stopped =>
            {
                // Remove returns false for an item already removed, so a repeated Stopped does not
                // raise again. The event fires only when the last item leaves the list.
                if (items.Remove(stopped) && items.Count == 0)
                {
                    raiseVisibleChanged();
                }
            };
            return item;
        }
    }
}
