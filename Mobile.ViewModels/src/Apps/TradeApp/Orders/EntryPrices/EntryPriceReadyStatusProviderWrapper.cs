/*
 * Keeps a UI-thread ready flag that follows whether the entry price context holds a price. The
 * flag is set at construction and re-checked on every ValueChanged, and Dispose detaches the
 * handler.
 */
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
  public class EntryPriceReadyStatusProviderWrapper : ReadyStatusProviderBase
  {
    private readonly IEntryPriceContext _context;

    public EntryPriceReadyStatusProviderWrapper(IEntryPriceContext context)
      : base(ThreadKind.UI)
    {
      _context = context;
      
      if (_context.Value.Value.HasValue)
      {
        IsReady = true;
      }

      _context.ValueChanged += ChangeReadyStatus;
    }

    private void ChangeReadyStatus()
    {
      // Each branch writes IsReady only when the value actually changes.
      if (_context.Value.Value.HasValue && !IsReady)
      {
        IsReady = true;
      }

      if(!_context.Value.Value.HasValue && IsReady)
      {
        IsReady = false;
      }
    }

    public void Dispose()
    {
      _context.ValueChanged -= ChangeReadyStatus;
    }
  }
}
