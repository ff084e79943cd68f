/*
 * Backs the chart sheet that creates an ask or bid price alert at the price of the selected
 * horizontal line drawing. When the selected drawing changes, it finds that drawing, follows its
 * price changes, and rebuilds an ask and a bid condition value source for the current symbol and
 * line. Those sources raise Invalidated, which refreshes the matching title and detail fields.
 * Each command reads its side's condition and sends the rounded line price to the price alert
 * service. It then closes the sheet and, if an id comes back, removes the line unless
 * LeaveHorizontalLine is set. Dispose detaches every handler and disposes the sources, the flag
 * field and the commands.
 */
using Core.Tools.Cancellation;
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Extensions;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public class ChartCreatePriceAlertSheetViewModel : ViewModel, IChartCreatePriceAlertSheetViewModel
    {
        public ChartCreatePriceAlertSheetViewModel(IPriceAlertService priceAlertService, IThreadSafeChartContext threadSafeChartContext, ISymbolContext symbolContext, IMainThreadDrawingRepository mainThreadDrawingRepository, IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            ICreatePriceAlertConditionValueSourceFactory createPriceAlertConditionValueSourceFactory)
        {
            _priceAlertService = priceAlertService;
            _threadSafeChartContext = threadSafeChartContext;
            _symbolContext = symbolContext;
            _mainThreadDrawingRepository = mainThreadDrawingRepository;
            _createPriceAlertConditionValueSourceFactory = createPriceAlertConditionValueSourceFactory;

            // Each command calls its create method, which ends without an alert while that side's
            // condition source is missing or has no value.
            CreateAskPriceAlertCommand = asyncMobileRelayCommandFactory.Create(CreateAskPriceAlert, null, true);
            CreateBidPriceAlertCommand = asyncMobileRelayCommandFactory.Create(CreateBidPriceAlert, null, true);
            // The flag starts as true, so by default the horizontal line stays on the chart after
            // an alert is created.
            _leaveHorizontalLine = MobileThreadSafeFields.CreateMutable(this, true);
            // These calculated fields are refreshed only by explicit Refresh calls from the
            // handlers below.
            _priceField = CalculatedFields.CreateCalculatedField(this, nameof(Price), CalculatePrice);
            _askPriceAlertTitleField = CalculatedFields.CreateCalculatedField(this, nameof(AskPriceAlertTitle), CalculateAskPriceAlertTitle);
            _bidPriceAlertTitleField = CalculatedFields.CreateCalculatedField(this, nameof(BidPriceAlertTitle), CalculateBidPriceAlertTitle);
            // The lambdas read the source fields when they are evaluated, so after
            // RecreateValueSources replaces the sources, the detail texts follow the new ones.
            _askPriceAlertDetailsField = CalculatedFields.CreateCalculatedField(this, nameof(AskPriceAlertDetails), () => GetConditionString(_askConditionValueSource));
            _bidPriceAlertDetailsField = CalculatedFields.CreateCalculatedField(this, nameof(BidPriceAlertDetails), () => GetConditionString(_bidConditionValueSource));
            // The initial call after subscribing picks up a drawing that is already selected when
            // the sheet is built.
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread += OnSelectedDrawingIdContextChanged;
            _symbolContext.ValueChanged += OnSymbolContextChanged;
            OnSelectedDrawingIdContextChanged();
        }

        public decimal? Price => _priceField.Value;

        public bool LeaveHorizontalLine
        {
            get => _leaveHorizontalLine.Get();
            set => _leaveHorizontalLine.Set(value, nameof(LeaveHorizontalLine));
        }

        public string AskPriceAlertTitle => _askPriceAlertTitleField.Value;

        public string BidPriceAlertTitle => _bidPriceAlertTitleField.Value;

        public string AskPriceAlertDetails => _askPriceAlertDetailsField.Value;
        
        public string BidPriceAlertDetails => _bidPriceAlertDetailsField.Value;

        public IAsyncMobileCommand CreateAskPriceAlertCommand { get; }

        public IAsyncMobileCommand CreateBidPriceAlertCommand { get; }

        private string CalculateAskPriceAlertTitle()
        {
            var condition = _askConditionValueSource?.Value;
            // With no source or no condition the title is just the localized Ask text; otherwise
            // the condition's character is added after a space.
            return !condition.HasValue ? MobileStrings.Ask : $"{MobileStrings.Ask} {condition.Value.ToChar()}";
        }

        private string CalculateBidPriceAlertTitle()
        {
            var condition = _bidConditionValueSource?.Value;
            return !condition.HasValue ? MobileStrings.Bid : $"{MobileStrings.Bid} {condition.Value.ToChar()}";
        }

        /// <summary>
        /// A missing source or a condition with no value gives an empty string, so the detail text
        /// is blank rather than null.
        /// </summary>
        private static string GetConditionString(ICreatePriceAlertConditionValueSource valueSource)
        {
            var condition = valueSource?.Value;
            return !condition.HasValue ? string.Empty : condition.Value.ToLocalizationString();
        }

        private void RecreateValueSources()
        {
            // The old sources are detached before new ones are made, so a stale source cannot
            // refresh the titles. Both pairs of fields are refreshed even when no line is
            // selected, so the titles fall back to plain Ask and Bid.
            DisposeValueSources();
            if (_currentHorizontalLine != null)
            {
                CreateValueSources(_symbolContext.Value, _currentHorizontalLine);
            }
            OnAskConditionValueSourceInvalidated();
            OnBidConditionValueSourceInvalidated();
        }

        /// <summary>
        /// Called only with a non-null line. The two sources share the symbol and the line and
        /// differ only by quote type.
        /// </summary>
        private void CreateValueSources(ISymbol symbol, IHorizontalLine horizontalLine)
        {
            _askConditionValueSource = _createPriceAlertConditionValueSourceFactory.Create(symbol, QuoteType.Ask, horizontalLine);
            _askConditionValueSource.Invalidated += OnAskConditionValueSourceInvalidated;
            _bidConditionValueSource = _createPriceAlertConditionValueSourceFactory.Create(symbol, QuoteType.Bid, horizontalLine);
            _bidConditionValueSource.Invalidated += OnBidConditionValueSourceInvalidated;
        }

        private void OnAskConditionValueSourceInvalidated()
        {
            _askPriceAlertTitleField.Refresh();
            _askPriceAlertDetailsField.Refresh();
        }

        private void OnBidConditionValueSourceInvalidated()
        {
            _bidPriceAlertTitleField.Refresh();
            _bidPriceAlertDetailsField.Refresh();
        }

        /// <summary>
        /// Each source is unsubscribed, disposed and nulled, so a second call, as from Dispose
        /// after a rebuild, does nothing.
        /// </summary>
        private void DisposeValueSources()
        {
            if (_askConditionValueSource != null)
            {
                _askConditionValueSource.Invalidated -= OnAskConditionValueSourceInvalidated;
                _askConditionValueSource.Dispose();
                _askConditionValueSource = null;
            }
            if (_bidConditionValueSource != null)
            {
                _bidConditionValueSource.Invalidated -= OnBidConditionValueSourceInvalidated;
                _bidConditionValueSource.Dispose();
                _bidConditionValueSource = null;
            }
        }

        private async Task CreateBidPriceAlert()
        {
            // The condition is null when no line is selected or the source has not worked one out
            // yet.
            var condition = _bidConditionValueSource?.Value;
            if (condition == null)
            {
                return;
            }
            await CreatePriceAlert(QuoteType.Bid, condition.Value);
        }

        private async Task CreateAskPriceAlert()
        {
            var condition = _askConditionValueSource?.Value;
            if (condition == null)
            {
                return;
            }
            await CreatePriceAlert(QuoteType.Ask, condition.Value);
        }

        private async Task CreatePriceAlert(QuoteType quoteType, ConditionType condition)
        {
            // Price is null while no horizontal line is selected.
            if (Price == null)
            {
                return;
            }

            // The alert is keyed by the symbol name and uses the line price rounded to the
            // symbol's digits. The empty string and true are passed unchanged.
            var id = await _priceAlertService.AddPriceAlertAsync(_symbolContext.Value.Name, quoteType, condition, Price.Value, string.Empty, true, PublicCancellationToken.None);
            // The sheet is cleared before the result is checked, so it closes even when no id is
            // returned.
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);
            // A null id leaves the horizontal line on the chart.
            if (id == null)
            {
                return;
            }
            RemoveHorizontalLineIfNeeded();
        }

        private void RemoveHorizontalLineIfNeeded()
        {
            // The line is removed only when the user turned LeaveHorizontalLine off and a line is
            // still tracked.
            if (LeaveHorizontalLine || _currentHorizontalLine == null)
            {
                return;
            }
            _mainThreadDrawingRepository.Remove(_currentHorizontalLine);
        }

        private decimal? CalculatePrice()
        {
            var horizontalLinePrice = _currentHorizontalLine?.Price;
            // The price is rounded to the symbol's digit count; for example, 1.234567 with 5
            // digits gives 1.23457.
            return horizontalLinePrice == null ? (decimal?)null : Math.Round(horizontalLinePrice.Value.ToDecimal(), _symbolContext.Value.DigitsInfo.Digits);
        }

        private void OnSelectedDrawingIdContextChanged()
        {
            // The PriceChanged handler moves from the old line to the new one, so only the
            // selected line drives Price.
            if (_currentHorizontalLine != null)
            {
                _currentHorizontalLine.PriceChanged -= RefreshPrice;
            }
            _currentHorizontalLine = TryToGetHorizontalLineDrawing();
            if (_currentHorizontalLine != null)
            {
                _currentHorizontalLine.PriceChanged += RefreshPrice;
            }
            RefreshPrice();
            RecreateValueSources();
        }

        private void OnSymbolContextChanged()
        {
            // A symbol change rebuilds the sources for the new symbol and rounds the price again
            // with the new symbol's digits.
            RecreateValueSources();
            RefreshPrice();
        }

        private IHorizontalLine TryToGetHorizontalLineDrawing()
        {
            // The "as" cast gives null both when no drawing has the selected id and when the
            // selected drawing is not a horizontal line, so selecting any other drawing clears the
            // tracked line.
            return _mainThreadDrawingRepository.Items.FirstOrDefault(d => d.InstanceId == _threadSafeChartContext.SelectedDrawingIdContext.MainThreadValue) as IHorizontalLine;
        }

        private void RefreshPrice()
        {
            _priceField.Refresh();
        }

        public void Dispose()
        {
            if (_currentHorizontalLine != null)
            {
                _currentHorizontalLine.PriceChanged -= RefreshPrice;
            }
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread -= OnSelectedDrawingIdContextChanged;
            _symbolContext.ValueChanged -= OnSymbolContextChanged;
            DisposeValueSources();
            _leaveHorizontalLine.Dispose();
            CreateAskPriceAlertCommand.Dispose();
            CreateBidPriceAlertCommand.Dispose();
        }

        private readonly ICalculatedField<string> _askPriceAlertDetailsField;
        private readonly ICalculatedField<string> _askPriceAlertTitleField;
        private readonly ICalculatedField<string> _bidPriceAlertDetailsField;
        private readonly ICalculatedField<string> _bidPriceAlertTitleField;
        private readonly ICreatePriceAlertConditionValueSourceFactory _createPriceAlertConditionValueSourceFactory;
        private readonly IMobileThreadSafeField<bool> _leaveHorizontalLine;
        private readonly IMainThreadDrawingRepository _mainThreadDrawingRepository;
        private readonly IPriceAlertService _priceAlertService;
        private readonly ICalculatedField<decimal?> _priceField;
        private readonly ISymbolContext _symbolContext;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        /// <summary>
        /// The two condition sources are null whenever no horizontal line is tracked.
        /// </summary>
        private ICreatePriceAlertConditionValueSource _askConditionValueSource;
        private ICreatePriceAlertConditionValueSource _bidConditionValueSource;
        private IHorizontalLine _currentHorizontalLine;
    }
}
