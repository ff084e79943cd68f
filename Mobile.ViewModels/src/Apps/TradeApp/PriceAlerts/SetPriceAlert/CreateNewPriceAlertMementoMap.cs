/*
 * Mapping configuration for the memento; it reads and writes only ShowPopup, under that property's
 * name.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public class CreateNewPriceAlertMementoMap : ClassMap<CreateNewPriceAlertMemento>
    {
        public CreateNewPriceAlertMementoMap()
        {
            Map(nameof(CreateNewPriceAlertMemento.ShowPopup), x => x.ShowPopup, (t, value) => t.ShowPopup = value);
        }
    }
}
