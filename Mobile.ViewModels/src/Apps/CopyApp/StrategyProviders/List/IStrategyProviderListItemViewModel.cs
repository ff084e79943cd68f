/*
 * One strategy provider in the list, identified by Id, with its ROI chart, main details and
 * commands for toggling favorite status, sharing and opening details.
 */
using System;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    public interface IStrategyProviderListItemViewModel : IViewModel, IDisposable
    {
        long Id { get; }

        [NotNull] IRoiChartViewModel RoiChartViewModel { get; }
        [NotNull] IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }

        [NotNull] IMobileCommand ToggleIsFavoriteStatusCommand { get; }

        /// <summary>
        /// IsFavorite and IsOnFavoritesList are separate members, so each can be bound on its own.
        /// </summary>
        bool IsFavorite { get; }
        bool IsOnFavoritesList { get; }

        [NotNull] IMobileCommand ShareCommand { get; }

        [NotNull] IMobileCommand ShowDetailsCommand { get; }
    }
}
