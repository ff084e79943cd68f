/*
 * Picks the symbol the tutorial trades with. It reads a weekday symbol id and a weekend symbol id
 * from the demo-account GUI settings section and loads each symbol from the symbol repository. Get
 * tries the weekday symbol first and falls back to the weekend one only when the weekday symbol
 * loaded but cannot be traded now. A symbol can be traded when its market is open now, short
 * selling is enabled and its trading mode is Enabled. A load error, or both symbols being
 * untradable, ends the tutorial through ITutorialUnexpectedStateService, and the caller then gets
 * null.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Domain.Symbols.TradingSessions;
using Mobile.Domain.Tutorial;
using ISymbolRepository = Mobile.Domain.Symbols.ISymbolRepository;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(typeof(ISymbolForTutorialFromConfigurationProvider))]
    public class SymbolForTutorialFromConfigurationProvider : ISymbolForTutorialFromConfigurationProvider
    {
        #region Fields

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SymbolForTutorialFromConfigurationProvider");

        private readonly IGuiSettings<Core.GuiSettings.Model.AccountCreation.CreateDemoAccountSettingsSection> _guiSettings;

        private readonly ISymbolRepository _symbolRepository;

        private readonly ITradingSessionsCalculator _tradingSessionsCalculator;

        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;

        #endregion Fields

        #region Constructors

        public SymbolForTutorialFromConfigurationProvider(
            ISymbolRepository symbolRepository,
            ITradingSessionsCalculator tradingSessionsCalculator,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            IGuiSettings<Core.GuiSettings.Model.AccountCreation.CreateDemoAccountSettingsSection> guiSettings)
        {
            _symbolRepository = symbolRepository;
            _tradingSessionsCalculator = tradingSessionsCalculator;
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
            _guiSettings = guiSettings;
        }

        #endregion Constructors

        #region Public methods

        public async Task<ISymbol> Get(IPublicCancellationToken publicCancellationToken)
        {
            var tutorialWeekdaySymbolId = await GetTutorialWeekdaySymbolId(publicCancellationToken);
            var tutorialWeekdaySymbol = await GetSymbolForTutorial(tutorialWeekdaySymbolId, publicCancellationToken);
            // A null weekday symbol is returned as is, so the weekend id is never read; when the
            // null came from the error branch of GetSymbolForTutorial, the tutorial has already
            // been failed there.
            if (tutorialWeekdaySymbol == null || await CanTradeWithSymbol(tutorialWeekdaySymbol, publicCancellationToken))
            {
                return tutorialWeekdaySymbol;
            }

            var tutorialWeekendSymbolId = await GetTutorialWeekendSymbolId(publicCancellationToken);
            var tutorialWeekendSymbol = await GetSymbolForTutorial(tutorialWeekendSymbolId, publicCancellationToken);
            // CanTradeWithSymbol returns false for null, so a missing weekend symbol falls through
            // to the check below.
            if (await CanTradeWithSymbol(tutorialWeekendSymbol, publicCancellationToken))
            {
                return tutorialWeekendSymbol;
            }

            // A null weekend symbol skips this report, so a load error already reported in
            // GetSymbolForTutorial is not followed by a second MoveToFinishedAndFail.
            if (tutorialWeekendSymbol != null)
            {
                _tutorialUnexpectedStateService.MoveToFinishedAndFail("Market is closed for TutorialWeekdaySymbol and TutorialWeekendSymbol");
            }

            return null;
        }

        #endregion Public methods

        #region Private methods

        private async Task<long> GetTutorialWeekdaySymbolId(IPublicCancellationToken publicCancellationToken)
        {
            // Each id getter awaits the settings before reading Section, so either one can be
            // called first.
            await _guiSettings.ReadyAsync(publicCancellationToken);
            return _guiSettings.Section.TutorialWeekdaySymbolId;
        }

        private async Task<long> GetTutorialWeekendSymbolId(IPublicCancellationToken publicCancellationToken)
        {
            await _guiSettings.ReadyAsync(publicCancellationToken);
            return _guiSettings.Section.TutorialWeekendSymbolId;
        }

        private async Task<ISymbol> GetSymbolForTutorial(long symbolId, IPublicCancellationToken publicCancellationToken)
        {
            // Retries with no limit for as long as a failed lookup coincides with the repository
            // no longer being ready; the loop ends only by returning or by an exception from the
            // awaited calls.
            while (true)
            {
                await _symbolRepository.ReadyAsync(publicCancellationToken);
                var response = await _symbolRepository.GetSymbolModelById(symbolId, publicCancellationToken);
                if (response.Succeed)
                {
                    return response.SymbolModel;
                }

                // A failure while the repository still reports ready counts as a real error: the
                // tutorial is failed and null is returned without another attempt.
                if (_symbolRepository.IsReady)
                {
                    _tutorialUnexpectedStateService.MoveToFinishedAndFail($"Error during getting symbol with Id {symbolId}, error: {response.Error}");
                    return null;
                }

                _logger.Info("symbolRepository becomes not ready");
            }
        }

        private async Task<bool> CanTradeWithSymbol(ISymbol symbolModel, IPublicCancellationToken publicCancellationToken)
        {
            if (symbolModel == null)
            {
                return false;
            }

            // The market check runs only after the calculator's ReadyAsync has completed.
            await _tradingSessionsCalculator.ReadyAsync(publicCancellationToken);
            var isMarketOpenNow = _tradingSessionsCalculator.IsMarketOpenNow(symbolModel);
            _logger.Info($"CanTradeWithSymbol symbolName: {symbolModel.Name}, isMarketOpenNow: {isMarketOpenNow}, isShortSellingEnabled: {symbolModel.IsShortSellingEnabled} tradingMode: {symbolModel.TradingMode}");
            // All three conditions must hold; for example, an open market with short selling
            // disabled still gives false.
            return isMarketOpenNow && symbolModel.IsShortSellingEnabled && symbolModel.TradingMode == TradingMode.Enabled;
        }

        #endregion Private methods
    }
}
