/*
 * Checks a symbol, target direction and target price and returns whether they are valid.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
   public interface ITargetTradeValidator
   {
      bool IsValid(ISymbol symbolModel, bool isTargetRising, decimal targetPrice);
   }
}
