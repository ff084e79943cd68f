/*
 * Stop-loss defaults are negative pips: new orders negate the base value, and modification takes
 * pips (null as zero) minus ten through RoundDownToNextTen, capped at -10.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Services
{
  [Export(typeof(IStopLossPipsDefaultValueService))]
  public class StopLossPipsDefaultValueService : PipsDefaultValueServiceBase, IStopLossPipsDefaultValueService
  {
    public decimal GetDefaultValue(ISymbolContext symbolContext)
    {
      return -GetAbsDefaultValue(symbolContext);
    }

    public decimal GetDefaultValueForModify(decimal? pips)
    {
      var roundToNextTen = ((pips ?? 0) - 10).RoundDownToNextTen();
      return System.Math.Min(-10, roundToNextTen);
    }
  }
}
