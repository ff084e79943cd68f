/*
 * Creates a trade side context through a single CreateDefault call.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Chart.Targets.Common
{
   public interface ITradeSideContextFactory
   {
      IContext<TradeSide> CreateDefault();
   }
}
