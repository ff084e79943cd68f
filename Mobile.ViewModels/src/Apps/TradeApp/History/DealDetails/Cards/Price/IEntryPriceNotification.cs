/*
 * Contract for a notification with a caption and description that can be shown.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price
{
    public interface IEntryPriceNotification
    {
        string Caption { get; }
        string Description { get; }

        void Show();
    }
}
