/*
 * Carries the identifier of the deal the details page should load.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails
{
    public class DealDetailsViewModelParameters
    {
        public Int64 DealId { get; set; }
    }
}
