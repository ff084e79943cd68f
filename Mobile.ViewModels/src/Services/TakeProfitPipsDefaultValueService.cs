using Core.Tools.Extensions;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Services
{
  /// <summary>
  /// The take profit counterpart of StopLossPipsDefaultValueService: the same distances, in
  /// profit (positive pips).
  /// </summary>
  public class TakeProfitPipsDefaultValueService : PipsDefaultValueServiceBase, ITakeProfitPipsDefaultValueService
  {
    public decimal GetDefaultValue(ISymbolContext symbolContext)
    {
      return GetAbsDefaultValue(symbolContext);
    }

    public decimal GetDefaultValueForModify(decimal? pips)
    {
      var roundToNextTen = ((pips ?? 0) + 10).RoundUpToNextTen();
      return System.Math.Max(10, roundToNextTen);
    }
  }
}
