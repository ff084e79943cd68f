/*
 * Default pip distance: spread (zero if unknown) plus ten, ceiled, then RoundUpToNextTen; spread
 * 3.2 gives 14 first.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Services
{
  public abstract class PipsDefaultValueServiceBase
  {
    public decimal GetAbsDefaultValue(ISymbolContext symbolContext)
    {
      var roundUpToNextTen = Math.Ceiling(symbolContext.Value.Spread.GetValueOrDefault() + 10m)
        .RoundUpToNextTen();
      return roundUpToNextTen;
    }
  }
}
