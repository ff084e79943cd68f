namespace Mobile.ViewModels.Services.QuickTrade
{
    /// <summary>
    /// Whether closing orders ask the server to check the price tolerance; null leaves it to the server.
    /// Kept in its memento.
    /// </summary>
    public class ElronexQuickTradeCheckToleranceSettingsService : IQuickTradeCheckToleranceSettingsService
    {
        private readonly ElronexQuickTradeCheckToleranceSettingsServiceMemento _memento;

        public ElronexQuickTradeCheckToleranceSettingsService(ElronexQuickTradeCheckToleranceSettingsServiceMemento memento)
        {
            _memento = memento;
        }

        public bool? CheckTolerance
        {
            get { return _memento.CheckTolerance; }
            set { _memento.CheckTolerance = value; }
        }
    }
}
