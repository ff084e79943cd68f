/*
 * Holds the neutral target details screen: a title plus the common, price and header view models
 * that the caller supplies. Unlike the long/short screen it has no trade panel or estimated
 * profit, so it activates nothing. Dispose releases the three child view models it was given.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral;
using Mobile.ViewModels.Chart.Targets.Common.Details;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral
{
    public sealed class BbspNeutralTargetDetailsScreenViewModel : ViewModel, IBbspNeutralTargetDetailsScreenViewModel, IDisposable
    {
        public BbspNeutralTargetDetailsScreenViewModel(string title,
            IBbspTargetCommonDetailsViewModel commonDetailsViewModel,
            IBbspNeutralTargetPricesViewModel pricesViewModel,
            IBbspTargetHeaderViewModel headerViewModel)
        {
            Title = title;
            CommonDetailsViewModel = commonDetailsViewModel;
            PricesViewModel = pricesViewModel;
            HeaderViewModel = headerViewModel;
        }

        public string Title { get; }
        /// <summary>
        /// Shares its analytics id with the long/short screen.
        /// </summary>
        public string AnalyticScreenId => "BbspTargetDetails";
        public IBbspTargetCommonDetailsViewModel CommonDetailsViewModel { get; }
        public IBbspNeutralTargetPricesViewModel PricesViewModel { get; }
        public IBbspTargetHeaderViewModel HeaderViewModel { get; }

        /// <summary>
        /// Only the three children are released here; the title string needs no cleanup.
        /// </summary>
        public void Dispose()
        {
            CommonDetailsViewModel.Dispose();
            PricesViewModel.Dispose();
            HeaderViewModel.Dispose();
        }
    }
}
