/*
 * Sheet header that extends the Bbsp target header with a show-details command.
 */
using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort
{
   public interface IBbspLongShortTargetSheetHeaderViewModel : IBbspTargetHeaderViewModel, IDisposable
   {
      IMobileCommand ShowDetailsCommand { get; }
   }
}
