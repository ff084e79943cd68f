using Mobile.Domain.Protection;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
namespace Mobile.ViewModels.Chart.Trades
{public class EntryPriceContextDisposable:EntryPriceContext,IEntryPriceContextDisposable{private readonly IProtection _protection;public EntryPriceContextDisposable(IProtection protection):base(new Domain.Trading.EntryPrice(protection.EntryPrice)){_protection=protection;_protection.Updated+=Invalidate;}private void Invalidate(){Value=new Domain.Trading.EntryPrice(_protection.EntryPrice);}public void Dispose(){_protection.Updated-=Invalidate;}}}
