/*
 * Broker heading for the closing deal card: a logo view model, a name and a platform link, all
 * annotated NotNull.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    public interface IBrokerTitleViewModel
    {
        [NotNull] IBrokerLogoViewModel BrokerLogoViewModel { get; }
        [NotNull] string BrokerName { get; }
        [NotNull] string BrokerPlatformLink { get; }
    }
}
