/*
 * Carries the symbol whose alerts a chart screen shows; the parameterless form sets an empty name
 * rather than null.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

public record ChartPriceAlertsViewModelParameters
{
    public ChartPriceAlertsViewModelParameters()
    {
        SymbolName = string.Empty;
    }

    public ChartPriceAlertsViewModelParameters(string symbolName)
    {
        SymbolName = symbolName;
    }

    public string SymbolName { get; init; }
}
