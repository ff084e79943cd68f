/*
 * Take profit and stop loss settings for a target trade. Each side has a title, subtitle, switch
 * state, nullable value, warning command and a flag for a corrected value. The stop loss value is
 * exposed as StopLossOrGsl, and guaranteed stop loss adds its own subtitle, visibility flag and
 * check flag.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.Protections
{
   public interface ITargetProtectionsViewModel : IViewModel, INotifyPropertyChanged, IDisposable
   {
      string TakeProfitTitle { get; }
      string TakeProfitSubtitle { get; }
      bool IsTakeProfitSwitchEnabled { get; }
      decimal? TakeProfit { get; }
      IMobileCommand TakeProfitWarningCommand { get; }
      bool IsCorrectedTakeProfit { get; }

      string StopLossTitle { get; }
      string StopLossSubtitle { get; }
      bool IsStopLossSwitchEnabled { get; }
      /// <summary>
      /// The three check flags are the only settable members, so they carry the user's choices;
      /// every other member is read back.
      /// </summary>
      bool IsStopLossChecked { get; set; }
      bool IsTakeProfitChecked { get; set; }
      decimal? StopLossOrGsl { get; }
      IMobileCommand StopLossWarningCommand { get; }
      bool IsCorrectedStopLoss { get; }

      string GuaranteedStopLossSubtitle { get; }
      bool IsGuaranteedStopLossSubtitleVisible { get; }
      bool IsGuaranteedStopLossChecked { get; set; }
      /// <summary>
      /// Guaranteed stop loss state comes as a thread-safe value source rather than a plain
      /// property.
      /// </summary>
      IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }
   }
}
