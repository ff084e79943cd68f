/*
 * Neutral sheet header: the Bbsp target header plus a show-details command, shaped like the
 * LongShort header.
 */
using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral
{
   public interface IBbspNeutralTargetSheetHeaderViewModel : IBbspTargetHeaderViewModel, IDisposable
   {
      IMobileCommand ShowDetailsCommand { get; }
   }
}
