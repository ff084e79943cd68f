/*
 * Carries the symbol and its two asset names into the news timeline page at initialization.
 */
namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
	public class NewsTimelineViewModelParameters
	{
		public string BaseAssetName { get; set; }
		public string QuoteAssetName { get; set; }
		public string SymbolName { get; set; }
	}
}
