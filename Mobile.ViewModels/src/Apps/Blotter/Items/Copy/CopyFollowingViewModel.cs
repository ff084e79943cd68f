/*
 * Card for an event of the user's own investment. The constructor builds a
 * CopyInvestmentContentViewModel from the same item for the card body and creates the details
 * command. When the command runs, it records an investment tap and tries to push the investment
 * details. If that attempt reports false, it pushes the strategy provider's details instead.
 * Dispose releases the command.
 */
using Core.Container.Attributes;
using Core.Binding.Core;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// Card for an event of the user's own investment. Its command opens the investment, or the
    /// strategy when the investment is no longer loaded (stopped or removed).
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ICopyFollowingViewModel))]
    public sealed class CopyFollowingViewModel : BlotterItemViewModelBase, ICopyFollowingViewModel
    {
        /// <summary>
        /// Kept because ShowDetails reads the trader account and the strategy provider id later,
        /// when the command runs.
        /// </summary>
        private readonly CopyFollowingBlotterItem _item;
        private readonly IFollowerRepository _followerRepository;
        private readonly INavigationService _navigationService;

        public CopyFollowingViewModel(CopyFollowingBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, IFollowerRepository followerRepository, INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory)
            : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            _item = item;
            _followerRepository = followerRepository;
            _navigationService = navigationService;
            Title = item.StrategyProviderName;
            ContentViewModel = new CopyInvestmentContentViewModel(item);
            ShowDetailsText = MobileStrings.Details;
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
        }

        public string Title { get; }
        /// <summary>
        /// Forwards the content's flag, which is true only when the ROI list has at least one
        /// entry.
        /// </summary>
        public bool IsChartVisible => ContentViewModel.IsRoiChartVisible;
        public ICopyInvestmentContentViewModel ContentViewModel { get; }
        public string ShowDetailsText { get; }
        public IMobileCommand ShowDetailsCommand { get; }

        private void ShowDetails()
        {
            AnalyticService.Track(new GoToInvestmentTapAnalyticEvent(ItemId, AnalyticItemType));
            // The fallback to strategy details runs only when TryPushInvestmentDetails returns
            // false; the strategy is found through StrategyProviderId.
            if (!_navigationService.TryPushInvestmentDetails(_followerRepository, _item.TraderAccount))
            {
                _navigationService.Push(typeof(StrategyProviderDetailsTabbedViewModel),
                    StrategyProviderDetailsTabbedViewModelParameters.Create(_item.StrategyProviderId));
            }
        }

        public override void Dispose()
        {
            // Releases the command built in the constructor before the base class releases its own
            // resources.
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
