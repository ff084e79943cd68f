/*
 * Navigatable, disposable settings screen with a read-write flag for displaying all supports and
 * resistances.
 */
using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Settings
{
   public interface
      ITargetSettingsViewModel : INavigatableViewModel, IDisposable
   {
      bool DisplayAllSupportResistances { get; set; }
   }
}
