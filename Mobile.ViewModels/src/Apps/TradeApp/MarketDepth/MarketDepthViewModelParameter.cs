/*
 * Carries the symbol id and name needed to open the market depth page.
 */
namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
  public class MarketDepthViewModelParameter
  {
    public long SymbolId { get; set; }
    public string SymbolName { get; set; }
  }
}
