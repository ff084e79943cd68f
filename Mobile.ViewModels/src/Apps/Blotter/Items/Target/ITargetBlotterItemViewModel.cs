/*
 * Blotter item for a target, exposing its card content view model and a title.
 */
using System;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public interface ITargetBlotterItemViewModel : IBlotterItemViewModel, IDisposable
    {
        IBlotterTargetCardContentViewModel ContentViewModel { get; }
        string Title { get; }
    }
}
