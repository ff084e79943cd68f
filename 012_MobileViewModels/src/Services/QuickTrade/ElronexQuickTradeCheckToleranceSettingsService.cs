namespace Mobile.ViewModels.Services.QuickTrade
{
    /// <summary>
    /// Whether closing orders ask the server to check the price tolerance; null leaves it to the server.
    /// Kept for the running session only.
    /// </summary>
    public class ElronexQuickTradeCheckToleranceSettingsService : IQuickTradeCheckToleranceSettingsService
    {
        public bool? CheckTolerance { get; set; }
    }
}
