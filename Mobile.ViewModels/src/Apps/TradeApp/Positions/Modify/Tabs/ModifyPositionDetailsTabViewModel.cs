/*
 * Runs the details tab of the modify-position screen. The constructor reads the position from its
 * context once, hands it to a card factory to build five cards (info, protections, profit,
 * unrealized figures and additional info), and owns and disposes those cards. As in the chart tab,
 * the toolbar shows the share item only while IsSignalLinkEnabled is true, and it is updated on
 * each broker configuration change. Activation adds the position to the highlighted chart items
 * and selects it in the tablet full-screen chart. Deactivation removes it and clears the symbol's
 * selection. Dispose repeats that clean-up only if the tab is still active.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mobile.Domain.Context;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Base.TabToolbarItems;
using Core.Container;
using Core.Tools.Extensions;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;
    /// <summary>
    /// Gets validation handling from its base class and adds tab, toolbar and activation behaviour
    /// on top.
    /// </summary>
    public sealed class ModifyPositionDetailsTabViewModel : ViewModelWithPropagatedValidation, IModifyPositionDetailsTabViewModel
    {
        #region Fields

        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        private readonly IPositionContext _positionContext;
        private readonly ISharePositionToolbarItemViewModel _sharePositionToolbarItemViewModel;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;

        /// <summary>
        /// Records whether OnActivated was the last activation call, so Dispose knows whether a
        /// highlight is still in place and needs undoing.
        /// </summary>
        private bool _isActivated;

        private IReadOnlyCollection<IToolbarItemViewModel> _tabToolbarItemViewModelCollection = Array.Empty<IToolbarItemViewModel>();

        #endregion

        #region Ctor

        /// <summary>
        /// The position context must already hold a position, since it is read here to build the
        /// cards.
        /// </summary>
        public ModifyPositionDetailsTabViewModel(IPositionDetailsCardsViewModelFactory cardsViewModelFactory,
                                                 IPositionContext positionContext,
                                                 IPositionContextViewModel positionContextViewModel,
                                                 IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
                                                 IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
                                                 ITabletFullScreenChartContext tabletFullScreenChartContext,
                                                 IValidationAdapterFactory validationAdapterFactory,
                                                 IFactory<IPositionContextViewModel, ISharePositionToolbarItemViewModel> sharePositionToolbarItemViewModelFactory,
                                                 IBrokerConfigurationRepository brokerConfigurationRepository)
            : base(validationAdapterFactory)
        {
            _positionContext = positionContext;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;

            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _brokerConfigurationRepository = brokerConfigurationRepository;

            // The same position object goes to all five card factory methods.
            var position = _positionContext.Value;

            InfoCard = cardsViewModelFactory.CreateInfoCard(position);
            ProtectionsCard = cardsViewModelFactory.CreateProtectionsCard(position);
            ProfitCard = cardsViewModelFactory.CreateProfitCard(position);
            UnrealizedPnLCard = cardsViewModelFactory.CreateUnrealizedCommissionsCard(position);
            AdditionalInfoCard = cardsViewModelFactory.CreateAdditionalInfoCard(position);

            // Created once per tab and disposed in Dispose together with the cards.
            _sharePositionToolbarItemViewModel = sharePositionToolbarItemViewModelFactory.Create(positionContextViewModel);
            
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
            // Runs the handler once so the toolbar matches the current configuration before the
            // first change event arrives.
            OnCurrentBrokerConfigurationChanged();
        }

        #endregion

        #region Properties

        public IPositionDetailsInfoCardViewModel InfoCard { get; }

        public IPositionDetailsProtectionsCardViewModel ProtectionsCard { get; }

        public IPositionDetailsProfitCardViewModel ProfitCard { get; }

        public IPositionDetailsUnrealizedPnLCardViewModel UnrealizedPnLCard { get; }

        public IPositionDetailsAdditionalInfoCardViewModel AdditionalInfoCard { get; }

        /// <summary>
        /// Only the profit card is initialized asynchronously here; the other cards are ready once
        /// constructed, and the cancellation token is passed through unchanged.
        /// </summary>
        public async Task InitializeAsync(IPublicCancellationToken publicCancellationToken)
        {
            await ProfitCard.InitializeAsync(publicCancellationToken);
        }

        public string AnalyticScreenId => "ModifyPositionDetails";

        public string Title => LocalizedStrings.Details;

        /// <summary>
        /// An empty string rather than null, so bindings always get text.
        /// </summary>
        public string TabInfoMessage { get; } = string.Empty;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection
        {
            get => _tabToolbarItemViewModelCollection;

            private set
            {
                _tabToolbarItemViewModelCollection = value;
                ToolbarItemsChanged.Raise();
            }
        }

        /// <summary>
        /// The flag is set before highlighting, so Dispose cleans up even if an activation has only
        /// partly run.
        /// </summary>
        public void OnActivated()
        {
            _isActivated = true;

            HighlightPosition();
        }

        public void OnDeactivated()
        {
            _isActivated = false;

            // Removes the highlight that OnActivated added and clears the chart selection for the
            // position's symbol.
            UnhighlightPosition();
        }

        #endregion

        #region Events

        public event Action? ToolbarItemsChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Builds a new array on every configuration change, so ToolbarItemsChanged is raised even
        /// if the flag stays the same.
        /// </summary>
        private void OnCurrentBrokerConfigurationChanged()
        {
            TabToolbarItemViewModelCollection = _brokerConfigurationRepository.CurrentBrokerConfiguration.IsSignalLinkEnabled
                                                    ? new[] { _sharePositionToolbarItemViewModel }
                                                    : Array.Empty<IToolbarItemViewModel>();
        }

        private void HighlightPosition()
        {
            var position = _positionContext.Value;

            _highlightedChartPriceScrollableItemsRepository.Add(position);

            // Selection is keyed by the position's symbol, with the position itself as the chosen
            // item on that symbol's chart.
            _tabletFullScreenChartContext.SelectItem(position.Symbol, position);
        }

        private void UnhighlightPosition()
        {
            _highlightedChartPriceScrollableItemsRepository.Remove(_positionContext.Value);

            // Clears every selected item for the symbol, not only this position.
            _tabletFullScreenChartContext.UnselectItemsFor(_positionContext.Value.Symbol);
        }

        public override void Dispose()
        {
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;

            // Only undoes the highlight when the tab is still active, so a tab that was
            // deactivated before disposal does not remove or unselect anything twice.
            if (_isActivated)
                UnhighlightPosition();

            // The tab created all five cards and the share item, so it disposes each of them
            // before the base class cleans up validation.
            InfoCard.Dispose();
            ProtectionsCard.Dispose();
            UnrealizedPnLCard.Dispose();
            AdditionalInfoCard.Dispose();
            ProfitCard.Dispose();
            _sharePositionToolbarItemViewModel.Dispose();

            base.Dispose();
        }

        #endregion
    }
}
