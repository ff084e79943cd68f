/*
 * Bindable, disposable details shared by Bbsp targets: title, conviction, description and its
 * update text, an updated flag and raw image bytes.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.Common.Details
{
   public interface IBbspTargetCommonDetailsViewModel : IViewModel, INotifyPropertyChanged, IDisposable
   {
      string TargetTitle { get; }
      bool WasUpdated { get; }
      string Conviction { get; }
      string Description { get; }
      string DescriptionUpdate { get; }
      byte[] ImageData { get; }
   }
}
