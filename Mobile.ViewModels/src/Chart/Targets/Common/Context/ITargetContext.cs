/*
 * Gives the current target with TargetChanged and TargetUpdated events; the out parameter allows
 * base-type use.
 */
using System;
using Mobile.Domain.Trading.Signals;

namespace Mobile.ViewModels.Chart.Targets.Common.Context
{
   public interface ITargetContext<out TTarget> where TTarget : ITarget
   {
      TTarget Target { get; }

      event Action TargetChanged;
      event Action TargetUpdated;
   }
}
