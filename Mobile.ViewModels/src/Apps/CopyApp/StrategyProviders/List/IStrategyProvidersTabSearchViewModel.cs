/*
 * Search part of a strategy provider tab: nullable search text, a visibility flag, a filter over
 * repository items and a command to hide the filter. SearchTextChanged reports new text to
 * subscribers.
 */
using System;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    public interface IStrategyProvidersTabSearchViewModel : IDisposable
    {
        /// <summary>
        /// The setter is marked UsedImplicitly, so it is set by binding and not by code.
        /// </summary>
        [CanBeNull] string SearchText { get; [UsedImplicitly] set; }
        bool IsSearchVisible { get; }

        [NotNull] IRepositoryItemsFilter<IStrategyProvider> Filter { get; }

        [NotNull] IMobileCommand HideFilterCommand { get; }
        [NotNull] event Action<string> SearchTextChanged;
    }
}
