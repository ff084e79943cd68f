/*
 * Footer of a strategy provider list tab, exposing whether more items can be loaded.
 */
using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    public interface IStrategyProvidersTabFooterViewModel : IViewModel, IDisposable
    {
        bool CanLoadMore { get; }
    }
}
