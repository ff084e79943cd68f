/*
 * Presents one price alert as a draggable line on a chart panel. While the user drags, Scroll
 * writes a provisional price into the alert's price source. Its Invalidated event refreshes the
 * cached Price field, and the condition source, built over that same price source, refreshes
 * ConditionType. On TouchUp the provisional price is rounded to the symbol's digits and sent to
 * the price-alert service only if it differs from the stored alert price. IsExpanded follows the
 * chart's selected scrollable item, and a long tap opens the alert list for the symbol.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Extensions;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public class ChartPriceAlertViewModel : BoundsViewModelBase, IChartPriceAlertViewModel
    {
        private readonly IAlertConditionValueSource _alertConditionValueSource;
        private readonly IAlertPriceValueSource _alertPriceValueSource;
        private readonly IFactory<IChartPriceAlertsViewModel> _chartPriceAlertsViewModelFactory;
        private readonly ICalculatedField<ConditionType> _conditionField;
        private readonly ICalculatedField<bool> _isExpandedField;
        private readonly INavigationService _navigationService;
        private readonly IPriceAlert _priceAlert;
        private readonly IPriceAlertService _priceAlertService;
        private readonly ICalculatedField<double> _priceField;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ICalculatedField<QuoteType> _quoteTypeField;

        public ChartPriceAlertViewModel(IPriceAlert priceAlert, IPanelContext panelContext, IPriceAlertService priceAlertService,
                                        IAlertConditionValueSourceFactory alertConditionValueSourceFactory,
                                        IFactory<IPriceAlert, IAlertPriceValueSource> alertPriceValueSourceFactory,
                                        IPrivateCancellationTokenFactory privateCancellationTokenFactory, INavigationService navigationService,
                                        IFactory<IChartPriceAlertsViewModel> chartPriceAlertsViewModelFactory)
        {
            PanelContext = panelContext;
            _priceAlert = priceAlert;
            _priceAlertService = priceAlertService;
            _navigationService = navigationService;
            _chartPriceAlertsViewModelFactory = chartPriceAlertsViewModelFactory;
            // The price source must exist before the condition source, because the condition
            // source is built over it.
            _alertPriceValueSource = alertPriceValueSourceFactory.Create(priceAlert);
            _alertConditionValueSource =
                alertConditionValueSourceFactory.Create(PanelContext.ChartContext.SymbolWrapper, _priceAlert, _alertPriceValueSource);
            // Each calculated field caches the result of its method until Refresh is called. Its
            // name string matches the property that exposes it.
            _isExpandedField = this.CreateCalculatedField<bool>("IsExpanded", CalculateIsExpanded);
            _priceField = this.CreateCalculatedField<double>("Price", CalculatePrice);
            _conditionField = this.CreateCalculatedField<ConditionType>("ConditionType", CalculateConditionType);
            _quoteTypeField = this.CreateCalculatedField<QuoteType>("QuoteType", CalculateQuoteType);
            // This token is cancelled in Dispose, which cuts off any price update still in flight.
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // These four subscriptions are each removed in Dispose. Without that, the alert, the
            // sources and the shared chart context would keep this instance alive.
            _alertPriceValueSource.Invalidated += OnAlertPriceValueSourceInvalidated;
            _alertConditionValueSource.Invalidated += OnAlertConditionValueSourceInvalidated;
            _priceAlert.Updated += OnPriceAlertUpdated;
            PanelContext.ChartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread += UpdateIsSelected;
        }

        public bool IsExpanded => _isExpandedField.Value;

        public double Price => _priceField.Value;

        public ConditionType ConditionType=> _conditionField.Value;

        public QuoteType QuoteType => _quoteTypeField.Value;

        public IPanelContext PanelContext { get; }

        public IDomainObjectWithId DomainObjectWithId => _priceAlert;


        public void HandleLongTap()
        {
            // A fresh alerts list is built on every long tap, filtered by this alert's symbol
            // name, and pushed onto navigation. Its initialization is started but not awaited.
            var viewModel = _chartPriceAlertsViewModelFactory.Create();
            viewModel.InitializeAsync(new ChartPriceAlertsViewModelParameters(_priceAlert.SymbolName));
            _navigationService.Push(viewModel);
        }

        public void CancelScroll()
        {
        }

        public void TouchUp()
        {
            // If the main-thread symbol is not loaded, RoundPrice yields null and nothing is sent.
            // An unchanged rounded price is skipped too, so a tap without a drag does not call the
            // service.
            var newPrice = RoundPrice(Price);
            if (newPrice is { } price && price != _priceAlert.Price)
            {
                UpdatePriceAlert(price, ConditionType);
            }
        }

        public virtual void Scroll(double yPrice)
        {
            // Only the provisional value changes here. The stored alert is left alone until
            // TouchUp.
            _alertPriceValueSource.SetDirtyValue(yPrice);
        }

        public void TouchDown(PriceScrollableViewModelTap viewModelTap)
        {
        }

        protected decimal? RoundPrice(double price)
        {
            var digits = PanelContext.ChartContext.SymbolWrapper.MainThreadSymbol?.DigitsInfo.Digits;
            // decimal.Round uses banker's rounding. For example, 1.234567 with 5 digits becomes
            // 1.23457, and 1.234565 becomes 1.23456.
            return digits is { } int32Digits ? decimal.Round(price.ToDecimal(), int32Digits) : null;
        }

        protected virtual async void UpdatePriceAlert(decimal newPrice, ConditionType conditionType)
        {
            // The alert, the new price and the current condition go to the service together. The
            // private token lets Dispose cancel the request.
            var isUpdated = await _priceAlertService.UpdatePriceAlertAsync(_priceAlert, newPrice, conditionType, _privateCancellationToken.PublicToken)
                .HandleCancellationForValueTypeResult();

            // When the update reports false, the provisional value is cleared so the price source
            // no longer shows the dragged price.
            if (!isUpdated)
                _alertPriceValueSource.SetDirtyValue(null);
        }

        #region IsSelected

        private bool CalculateIsExpanded()
        {
            // Reference comparison: this line is expanded only while the shared selection holds
            // this exact alert object.
            return PanelContext.ChartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext.MainThreadValue == _priceAlert;
        }

        #endregion

        #region Price

        private double CalculatePrice()
        {
            return _alertPriceValueSource.Value;
        }

        #endregion

        #region IsSelectedChanged

        private void UpdateIsSelected()
        {
            _isExpandedField.Refresh();
        }

        #endregion

        #region ConditionType

        private ConditionType CalculateConditionType()
        {
            return _alertConditionValueSource.Value;
        }

        private void OnAlertPriceValueSourceInvalidated()
        {
            _priceField.Refresh();
        }

        private void OnAlertConditionValueSourceInvalidated()
        {
            _conditionField.Refresh();
        }

        #endregion

        #region QuoteType

        private QuoteType CalculateQuoteType()
        {
            return _priceAlert.QuoteType;
        }

        private void OnPriceAlertUpdated()
        {
            _quoteTypeField.Refresh();
        }

        #endregion

        public override void Dispose()
        {
            // Cancelling comes first so a pending update cannot act on sources that are about to
            // be disposed. The handlers are detached before the sources are disposed, and the base
            // is disposed last.
            _privateCancellationToken.TryCancel();
            _priceAlert.Updated -= OnPriceAlertUpdated;
            PanelContext.ChartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread -= UpdateIsSelected;
            _alertPriceValueSource.Invalidated -= OnAlertPriceValueSourceInvalidated;
            _alertConditionValueSource.Invalidated -= OnAlertConditionValueSourceInvalidated;
            _alertConditionValueSource.Dispose();
            _alertPriceValueSource.Dispose();
            base.Dispose();
        }
    }
}
