/*
 * Details shown beside a position's entry-price line: trade side, pips text with its title,
 * formatted size and formatted profit. Side is refreshed on the position's Updated event and pips
 * text on its Recalculated event. Size and profit come from value sources wrapped as thread-safe
 * view models. Dispose unsubscribes from both events and disposes both wrappers.
 */
using System;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    public abstract class PositionDetailsViewModelBase : ViewModel, IDisposable
    {
        private readonly IPipsFormatService _pipsFormatService;
        private readonly ICalculatedField<string> _pipsWithTitle;
        protected readonly IPosition Position;

        private readonly ICalculatedField<TradeSide> _tradeSide;

        protected PositionDetailsViewModelBase(
            IPosition position,
            IPipsFormatService pipsFormatService,
            IFormattedPositionSizeValueSourceFactory formattedPositionSizeValueSourceFactory,
            IProfitFormattedWithPrefixValueSourceFactory profitFormattedWithPrefixValueSourceFactory)
        {
            Position = position;
            _pipsFormatService = pipsFormatService;
            // Both wrappers are created here, so this class owns them and disposes them in
            // Dispose.
            FormattedSizeViewModel = formattedPositionSizeValueSourceFactory.Create(Position).ToThreadSafeViewModel();
            ProfitFormattedWithPrefixViewModel =
                profitFormattedWithPrefixValueSourceFactory.Create(Position).ToThreadSafeViewModel();
            _tradeSide = CalculatedFields.CreateCalculatedField(
                this,
                nameof(TradeSide),
                () => Position.TradeSide);
            _pipsWithTitle = CalculatedFields.CreateCalculatedField(
                this,
                nameof(PipsWithTitle),
                FormatPipsWithTitle);
            Position.Updated += OnPositionUpdated;
            Position.Recalculated += OnPositionRecalculated;
        }

        public TradeSide TradeSide => _tradeSide.Value;

        public string PipsWithTitle => _pipsWithTitle.Value;

        public IThreadSafeValueSourceViewModel<string> FormattedSizeViewModel { get; }

        public IThreadSafeValueSourceViewModel<string> ProfitFormattedWithPrefixViewModel { get; }

        /// <summary>
        /// Pips follow price recalculation, while side can change only on Updated, so each event
        /// refreshes just its own field.
        /// </summary>
        private void OnPositionRecalculated(IPosition position)
        {
            _pipsWithTitle.Refresh();
        }

        private string FormatPipsWithTitle()
        {
            // The pips text is formatted with the digits of the position's symbol.
            return _pipsFormatService.FormatPipsWithTitle(Position.Symbol.DigitsInfo, Position.Pips);
        }

        private void OnPositionUpdated(IPosition position)
        {
            _tradeSide.Refresh();
        }

        public virtual void Dispose()
        {
            Position.Updated -= OnPositionUpdated;
            Position.Recalculated -= OnPositionRecalculated;
            FormattedSizeViewModel.Dispose();
            ProfitFormattedWithPrefixViewModel.Dispose();
        }
    }
}
