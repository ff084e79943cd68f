/*
 * Declares a navigable, disposable screen model that exposes a title, an analytics screen id and a
 * collection of WhatsNewItem entries.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using System;

namespace Mobile.ViewModels.WhatsNew
{
    public interface IWhatsNewViewModel : INavigatableViewModel, IDisposable
    {
        string Title { get; }
        string AnalyticScreenId { get; }
        IUIThreadCollection<WhatsNewItem> Items { get; }
    }
}
