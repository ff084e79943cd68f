/*
 * Builds the chart-panel wrappers for a TradingCentral target's levels. It asks the collection
 * factory for level view models, passing the negation of displayAllSupportResistances as the
 * pivot-and-target-only flag. Each level is then wrapped in one of three wrapper types. Only the
 * target wrapper receives the selection service, command factory and pips source factory. ToArray
 * materializes the result immediately, so each wrapper is constructed once per Create call and the
 * caller owns it for disposal.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Levels;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories
{
    [Export(typeof(ITradingCentralLevelViewModelCollectionMasterFactory), default(InstanceKind), "Chart")]
    public class TradingCentralLevelViewModelCollectionMasterFactory : ITradingCentralLevelViewModelCollectionMasterFactory
    {
        private readonly ITargetFormattedPipsDistanceValueSourceFactory _formattedPipsDistanceValueSourceFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly ISelectedTargetService<ITradingCentralTarget> _selectedTargetService;
        private readonly ITradingCentralLevelViewModelCollectionFactory _tradingCentralLevelViewModelCollectionFactory;

        public TradingCentralLevelViewModelCollectionMasterFactory(ITradingCentralLevelViewModelCollectionFactory tradingCentralLevelViewModelCollectionFactory,
                                                                   ISelectedTargetService<ITradingCentralTarget> selectedTargetService,
                                                                   IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                                   ITargetFormattedPipsDistanceValueSourceFactory formattedPipsDistanceValueSourceFactory)
        {
            _tradingCentralLevelViewModelCollectionFactory = tradingCentralLevelViewModelCollectionFactory;
            _selectedTargetService = selectedTargetService;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _formattedPipsDistanceValueSourceFactory = formattedPipsDistanceValueSourceFactory;
        }

        public IReadOnlyCollection<ITradingCentralLevelWrapperViewModel> Create(IPanelContext panelContext,
                                                                                ITradingCentralTarget tradingCentralTarget,
                                                                                bool displayAllSupportResistances)
        {
            // With displayAllSupportResistances false, only levels priced exactly at the target or
            // pivot are kept; with true, every support and resistance is wrapped.
            return _tradingCentralLevelViewModelCollectionFactory.Create(tradingCentralTarget, !displayAllSupportResistances)
                                                                 .Select(model => GetMobileLevelWrapperViewModel(panelContext, tradingCentralTarget, model))
                                                                 .ToArray();
        }

        private TradingCentralLevelWrapperViewModel GetMobileLevelWrapperViewModel(IPanelContext panelContext, ITradingCentralTarget tradingCentralTarget, ITradingCentralLevelViewModel tradingCentralLevelViewModel)
        {
            // Target is checked before pivot, so a level whose price equals both becomes a target
            // wrapper with the action sheet, not a pivot wrapper.
            if (tradingCentralLevelViewModel.IsTarget)
            {
                return new TradingCentralTargetLevelWrapperViewModel(tradingCentralTarget, panelContext, tradingCentralLevelViewModel, _selectedTargetService, _mobileRelayCommandFactory, _formattedPipsDistanceValueSourceFactory);
            }

            if (tradingCentralLevelViewModel.IsPivot)
            {
                return new TradingCentralPivotLevelWrapperViewModel(panelContext, tradingCentralLevelViewModel);
            }

            // Any other level gets the plain base wrapper, which has no command and no pips text.
            return new TradingCentralLevelWrapperViewModel(panelContext, tradingCentralLevelViewModel);
        }
    }
}
