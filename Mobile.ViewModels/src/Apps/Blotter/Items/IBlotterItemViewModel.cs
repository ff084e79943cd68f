/*
 * Base contract shared by the blotter item view models: the item type, a thread-safe source of
 * time text, an OnShown hook, and disposal.
 */
using System;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    public interface IBlotterItemViewModel : IDisposable
    {
        BlotterItemType ItemType { get; }
        IThreadSafeValueSourceViewModel<string> TimeViewModel { get; }

        void OnShown();
    }
}
