/*
 * Enumerates the four icon kinds that WhatsNewIconType can take.
 */
namespace Mobile.ViewModels.WhatsNew
{
    public enum WhatsNewIconType
    {
        AlgoTrading,
        OverlayIndicators,
        ChartScroll,
        SymbolSelectorOnChart
    }
}
