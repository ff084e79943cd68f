using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    /// <summary>
    /// The charts tab keeps its actions (workspace selection, new workspace) in its header, so its
    /// toolbar carries no items of its own.
    /// </summary>
    public sealed class ChartsTabViewModelToolbarItemsProvider : IChartsTabViewModelToolbarItemsProvider
    {
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();

        public void Dispose()
        {
        }
    }
}
