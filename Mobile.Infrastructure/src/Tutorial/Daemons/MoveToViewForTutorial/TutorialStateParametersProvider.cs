/*
 * Maps each tutorial step to the screen the user should be on and, for some steps, the screen the
 * step normally leads to. Five static targets cover the trade app on its watchlist tab, the symbol
 * overview on its main or positions tab, and the activate-account and create-live-account screens
 * without a tab. Get looks the step up in a fixed table. Unlisted steps give null, which
 * MoveToViewForTutorialDaemon treats as leaving the screen alone.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Kyc;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    /// <summary>
    /// Get is synchronous; the daemon calls it on every step, screen or tab change that passes its
    /// guards.
    /// </summary>
    public interface ITutorialStateParametersProvider
    {
        ITutorialStateParameters Get(TutorialStep tutorialStep);
    }

    [Export(typeof(ITutorialStateParametersProvider))]
    [InstancePerContainer]
    public class TutorialStateParametersProvider : ITutorialStateParametersProvider
    {
        /// <summary>
        /// The most used target. ViewModelParametersForTutorialProvider turns it into
        /// TradeAppViewModelParameters asking for the watchlist tab.
        /// </summary>
        private static readonly TopViewModelAndCurrentTabViewModel _tradeApp =
            new TopViewModelAndCurrentTabViewModel(
                typeof(TradeAppViewModel),
                typeof(WatchlistTabViewModel));

        /// <summary>
        /// Navigation to this target carries the tutorial symbol name when one is available.
        /// ChangeTabForTutorialService switches to this tab only on an overview showing that
        /// symbol.
        /// </summary>
        private static readonly TopViewModelAndCurrentTabViewModel _symbolOverviewMainTab =
            new TopViewModelAndCurrentTabViewModel(
                typeof(SymbolOverviewViewModel),
                typeof(SymbolOverviewQuickTradeMainTabViewModel));

        /// <summary>
        /// Same screen as the main-tab target, but it asks for the MyPositions tab of the symbol
        /// overview.
        /// </summary>
        private static readonly TopViewModelAndCurrentTabViewModel _symbolPositionsTab =
            new TopViewModelAndCurrentTabViewModel(
                typeof(SymbolOverviewViewModel),
                typeof(SymbolPositionsTabViewModel));

        /// <summary>
        /// No tab type, so the daemon treats the screen as reached once the top type alone matches.
        /// The parameter provider returns null parameters for it.
        /// </summary>
        private static readonly TopViewModelAndCurrentTabViewModel _activateAccount =
            new TopViewModelAndCurrentTabViewModel(
                typeof(ActivateAccountViewModel), null);

        /// <summary>
        /// Tab-less like the activate-account target and handled the same way.
        /// </summary>
        private static readonly TopViewModelAndCurrentTabViewModel _createLiveAccount =
            new TopViewModelAndCurrentTabViewModel(
                typeof(CreateLiveAccountViewModel), null);

        /// <summary>
        /// Example: FinishedBuyMarketTutorial returns the main-tab target, with the positions tab
        /// as the expected next screen.
        /// </summary>
        public ITutorialStateParameters Get(TutorialStep tutorialStep)
        {
            if (_stepAddViewModelAccordance.ContainsKey(tutorialStep))
            {
                // Four entries carry a second target. FinishedWatchlistTutorial leads to the main
                // tab, FinishedBuyMarketTutorial to the positions tab,
                // CreateRealAccountForTutorial to create-live-account, and FinishKycLevel1 to
                // activate-account. For these, the daemon also accepts the next screen already
                // being shown.
                return _stepAddViewModelAccordance[tutorialStep];
            }

            // An unlisted step gives null rather than throwing.
            return null;
        }
        
        /// <summary>
        /// Server selection through OpenSymbolOverviewSymbolCompare keeps the user on the trade
        /// app. OpenSymbolOverviewMainTab through FinishedBuyMarketTutorial use the overview main
        /// tab. OpenPositionsTab through FinishedRealBasics, plus SwitchToPositions, use the
        /// positions tab. The real-account, KYC, strategy and deposit steps return to the trade
        /// app, and CreateLiveAccountForTutorial targets live account creation. A duplicate key
        /// would throw while the table is built. As an instance field it is built after the static
        /// targets exist; if it were made static and placed above them, it would see null targets.
        /// </summary>
        private readonly Dictionary<TutorialStep, TutorialStateParameters> _stepAddViewModelAccordance =
            new Dictionary<TutorialStep, TutorialStateParameters>
            {
                {
                    TutorialStep.StartServerSelection,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.AccountCreated,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.FinishedWatchlistTutorial, 
                    new TutorialStateParameters(_tradeApp, _symbolOverviewMainTab)
                },
                {
                    TutorialStep.OpenSymbolOverviewSymbolChart,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.OpenSymbolOverviewSymbolProfile,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.OpenSymbolOverviewSymbolCompare,
                    new TutorialStateParameters(_tradeApp)
                },

                // Main tab
                {
                    TutorialStep.OpenSymbolOverviewMainTab,
                    new TutorialStateParameters(_symbolOverviewMainTab)
                },
                {
                    TutorialStep.OpenBuyMarketOrderTicketDialog,
                    new TutorialStateParameters(_symbolOverviewMainTab)
                },
                {
                    TutorialStep.BuyMarketOrderOpenPositionSent,
                    new TutorialStateParameters(_symbolOverviewMainTab)
                },
                {
                    TutorialStep.BuyMarketOrderOpenPositionAcknowledged,
                    new TutorialStateParameters(_symbolOverviewMainTab)
                },
                {
                    TutorialStep.BuyMarketOrderPositionOpened,
                    new TutorialStateParameters(_symbolOverviewMainTab)
                },
                {
                    TutorialStep.FinishedBuyMarketTutorial,
                    new TutorialStateParameters(_symbolOverviewMainTab, _symbolPositionsTab)
                },

                // Positions
                {
                    TutorialStep.OpenPositionsTab,
                    new TutorialStateParameters(_symbolPositionsTab)
                },
                {
                    TutorialStep.PositionAcknowledgedSendEditPositionStopAndProfit,
                    new TutorialStateParameters(_symbolPositionsTab)
                },
                {
                    TutorialStep.EditPositionStopAndProfitSent,
                    new TutorialStateParameters(_symbolPositionsTab)
                },
                {
                    TutorialStep.ModifyPositionStopAndProfitAcknowledged,
                    new TutorialStateParameters(_symbolPositionsTab)
                },
                {
                    TutorialStep.OpenEditPositionTicketDialog,
                    new TutorialStateParameters(_symbolPositionsTab)
                },
                {
                    TutorialStep.PositionsTabFocused,
                    new TutorialStateParameters(_symbolPositionsTab)
                },
                {
                    TutorialStep.OpenClosePositionDialog,
                    new TutorialStateParameters(_symbolPositionsTab)
                },
                {
                    TutorialStep.ClosePositionSend,
                    new TutorialStateParameters(_symbolPositionsTab)
                },
                {
                    TutorialStep.ClosePositionAcknowledged,
                    new TutorialStateParameters(_symbolPositionsTab)
                },
                {
                    TutorialStep.FinishedRealBasics,
                    new TutorialStateParameters(_symbolPositionsTab)
                },
                
                {
                    TutorialStep.CreateRealAccountForTutorial,
                    new TutorialStateParameters(_tradeApp, _createLiveAccount)
                },
                {
                    TutorialStep.VerifyRealAccountCreationToContinue,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.VerifyRealAccountCreationToContinueClose,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.RealAccountValidationAccepted,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.RealAccountCreated,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.RealAccountChanged,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.ActivateRealAccountForNextSteps,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.FinishKycLevel1,
                    new TutorialStateParameters(_tradeApp, _activateAccount)
                },
                {
                    TutorialStep.FinishKycLevel2,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.IdentityVerificationAccepted,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.RealAccountActivated,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.SignStrategyNotConnected,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.DepositEnqueueTradeAccount,
                    new TutorialStateParameters(_tradeApp)
                },
                {
                    TutorialStep.DepositFundsAccepted,
                    new TutorialStateParameters(_tradeApp)
                },

                {
                    TutorialStep.CreateLiveAccountForTutorial,
                    new TutorialStateParameters(_createLiveAccount)
                },
                {
                    TutorialStep.SwitchToPositions,
                    new TutorialStateParameters(_symbolPositionsTab)
                },
            };
    }
}
