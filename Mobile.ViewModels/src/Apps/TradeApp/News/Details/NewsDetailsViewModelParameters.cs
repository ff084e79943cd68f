/*
 * Carries the event identifier, date and asset that NewsDetailsViewModel uses to find one event.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.News.Details
{
    public class NewsDetailsViewModelParameters
    {
        public string NewsInfoId { get; set; }
        public DateTime DateTime { get; set; }
        public string Asset { get; set; }
    }
}
