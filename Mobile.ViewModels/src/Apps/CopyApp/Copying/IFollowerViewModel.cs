/*
 * One follower row in the copying list. It shows copying status, collateral and
 * stopped-or-deleted-provider flags, and display texts, along with an all-time ROI value source
 * and a details command. It exposes all action menu items plus a UI-thread collection of the
 * visible ones.
 */
using Core.Binding.Core;
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    public interface IFollowerViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        CopyingStatus CopyingStatus { get; }
        bool IsCollateralOver { get; }
        bool StrategyProviderHasStoppedOrDeleted { get; }
        string CopyingStatusDescription { get; }
        string StrategyProviderName { get; }
        string EquityText { get; }

        /// <summary>
        /// The value type is decimal?, so a missing ROI must be shown differently from a zero ROI.
        /// </summary>
        IThreadSafeValueSourceViewModel<decimal?> AllTimeRoiViewModel { get; }

        IEnumerable<IViewModel> ActionMenuItems { get; }
        IUIThreadCollection<IViewModel> VisibleActionMenuItems { get; }
        bool IsActionMenuButtonVisible { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
