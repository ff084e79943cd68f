/*
 * Chooses which view model represents one economic calendar item. Group items become header view
 * models through the injected generic factory, single events become news info view models without
 * a day description, and any other item type is rejected.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.EconomicCalendar;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    [Export(InstanceKind.Default, typeof(INewsItemViewModelFactory))]
    public class NewsItemViewModelFactory : INewsItemViewModelFactory
    {
        private readonly IFactory<IEconomicEventGroupInfo, IHeaderNewsInfoViewModel> _headerNewsInfoViewModelFactory;
        private readonly INewsInfoViewModelFactory _newsInfoViewModelFactory;

        public NewsItemViewModelFactory(INewsInfoViewModelFactory newsInfoViewModelFactory,
            IFactory<IEconomicEventGroupInfo, IHeaderNewsInfoViewModel> headerNewsInfoViewModelFactory)
        {
            _newsInfoViewModelFactory = newsInfoViewModelFactory;
            _headerNewsInfoViewModelFactory = headerNewsInfoViewModelFactory;
        }

        public INewsInfoViewModelBase Create(IEconomicCalendarItemInfo economicCalendarItemInfo)
        {
            // Groups are tested first, so an item implementing both interfaces is shown as a
            // header.
            if (economicCalendarItemInfo is IEconomicEventGroupInfo eventGroup)
            {
                return _headerNewsInfoViewModelFactory.Create(eventGroup);
            }

            if (economicCalendarItemInfo is IEconomicEventInfo eventInfo)
            {
                return _newsInfoViewModelFactory.Create(eventInfo, false);
            }

            // Also reached for null, since neither type pattern matches null.
            throw new ArgumentException("economicCalendarItemInfo");
        }
    }
}
