/*
 * Disposable source of a tab's toolbar items; the collection and each item are annotated non-null.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp
{
    public interface ITabViewModelToolbarItemsProvider : IDisposable
    {
        [NotNull, ItemNotNull] IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
    }
}
