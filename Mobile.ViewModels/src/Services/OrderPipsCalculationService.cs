/*
 * Gives an order's take-profit or stop-loss distance in pips, preferring the pip value stored on
 * the order and otherwise deriving it from the absolute price level.
 */
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Services
{
  [Export(typeof(IOrderPipsCalculationService))]
  public class OrderPipsCalculationService : IOrderPipsCalculationService
  {
    private readonly IPipsCalculationService _pipsCalculationService;

    public OrderPipsCalculationService(IPipsCalculationService pipsCalculationService)
    {
      _pipsCalculationService = pipsCalculationService;
    }

    public decimal? GetTakeProfitProtectionInPips(IOrder order)
    {
      var absoluteProtection = order.TakeProfit;
      var protectionInPips = order.TakeProfitInPips;
      return GetProtection(order, protectionInPips, absoluteProtection);
    }

    public decimal? GetStopLossProtectionInPips(IOrder order)
    {
      var absoluteProtection = order.StopLoss;
      var protectionInPips = order.StopLossInPips;
      return GetProtection(order, protectionInPips, absoluteProtection);
    }

    private decimal? GetProtection(IOrder pendingOrder, decimal? protectionInPips, decimal? absoluteProtection)
    {
      if (protectionInPips != null)
        return protectionInPips;

      // Derived from the entry price, the absolute level and the symbol's pip size, with a flag
      // for whether the order buys; when neither value is set the order has no protection and null
      // is returned.
      if (absoluteProtection != null)
        return _pipsCalculationService.CalculateProfitInPips(
          pendingOrder.TradeSide == Domain.Traders.TradeSide.Buy,
          pendingOrder.EntryPrice, absoluteProtection.Value, pendingOrder.Symbol.DigitsInfo.PipSize);

      return null;
    }
  }
}
