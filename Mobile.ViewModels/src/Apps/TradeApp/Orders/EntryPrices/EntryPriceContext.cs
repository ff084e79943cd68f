using System;
using Core.Tools.Extensions;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
  /// <summary>
  /// A mutable holder shared between the entry price, stop loss and take profit screens. Each
  /// setter raises its event only on a real change. A default (null) entry price is held as one
  /// with no value, which is what the readers of Value.Value expect.
  /// </summary>
  public class EntryPriceContext : IEntryPriceContext
  {
    private EntryPrice _entryPrice;
    private OrderTriggerMethod? _orderTriggerMethod;
    public EntryPriceContext(EntryPrice entryPrice)
    {
      _entryPrice = entryPrice ?? NoPrice;
    }

    private static readonly EntryPrice NoPrice = new EntryPrice(null);

    public event Action ValueChanged;
    public event Action OrderTriggerMethodChanged;
    public EntryPrice Value
    {
      get => _entryPrice;
      set
      {
        value ??= NoPrice;
        // Uses EntryPrice equality, so assigning an equal price raises no ValueChanged.
        if (Equals(_entryPrice, value))
        {
          return;
        }

        _entryPrice = value;
        ValueChanged.Raise();
      }
    }

    public OrderTriggerMethod? OrderTriggerMethod
    {
      get => _orderTriggerMethod;
      set
      {
        // Nullable comparison: null against null counts as unchanged, and null against a value
        // counts as a change.
        if (_orderTriggerMethod == value)
          return;
        _orderTriggerMethod = value;
        OrderTriggerMethodChanged.Raise();
      }
    }
  }
}
