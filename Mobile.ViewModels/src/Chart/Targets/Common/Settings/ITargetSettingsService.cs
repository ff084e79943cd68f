/*
 * Holds a read-write flag for showing all supports and resistances, and an Updated event.
 */
using System;

namespace Mobile.ViewModels.Chart.Targets.Common.Settings
{
   public interface ITargetSettingsService
   {
      bool DisplayAllSupportResistances { get; set; }
      event Action Updated;
   }
}
