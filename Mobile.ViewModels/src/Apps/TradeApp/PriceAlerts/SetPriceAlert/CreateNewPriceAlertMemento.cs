/*
 * Root memento for the create-alert screen, holding one persisted flag, ShowPopup, which starts as
 * true.
 */
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public class CreateNewPriceAlertMemento : IRootMemento
    {
        public CreateNewPriceAlertMemento()
        {
            ShowPopup = true;
        }
        public bool ShowPopup { get; set; }
    }
}
