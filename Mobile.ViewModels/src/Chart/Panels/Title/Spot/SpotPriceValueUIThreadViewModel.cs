/*
 * Keeps a displayed bid or ask price of the chart's symbol up to date. Update runs once at
 * construction and again on every quote change and every change of the current bar service,
 * refreshing DisplayValue and then IsVisible, which depends on the new text. Dispose detaches both
 * handlers.
 */
using Core.Tools.Extensions;
using Core.Tools.System;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Symbol;
using System;

namespace Mobile.ViewModels.Chart.Panels.Title.Spot
{
    public class SpotPriceValueUIThreadViewModel : ViewModel, ISpotPriceValueUIThreadViewModel
    {
        private readonly IChartContext _chartContext;
        private readonly ICurrentBarUIThreadService _currentBarUIThreadService;
        private readonly SpotPriceType _spotPriceType;
        private string _displayValue;
        private bool _isVisible;

        public SpotPriceValueUIThreadViewModel(
            SpotPriceType spotPriceType,
            Argb argb,
            IChartContext chartContext)
        {
            Argb = argb;
            _chartContext = chartContext;
            _spotPriceType = spotPriceType;
            _currentBarUIThreadService = _chartContext.CurrentBarUIThreadService;

            _chartContext.SymbolWrapper.UIThreadQuotesChanged += Update;
            _currentBarUIThreadService.Changed += Update;

            // The initial Update fills DisplayValue before any event fires; with a symbol loaded,
            // an unsupported price type throws here.
            Update();
        }

        public bool IsVisible
        {
            get => _isVisible;
            private set => SetProperty(ref _isVisible, value);
        }

        public Argb Argb { get; }

        public string DisplayValue
        {
            get => _displayValue;
            private set => SetProperty(ref _displayValue, value);
        }

        private void Update()
        {
            DisplayValue = GetValue().ToString();
            // Visibility is computed after DisplayValue because GetVisibility reads the text just
            // set.
            IsVisible = GetVisibility();
        }

        private bool GetVisibility()
        {
            // Visible only with non-empty text and no current bar index; any index value, even 0,
            // hides the price.
            return DisplayValue.HasChars() && _currentBarUIThreadService.Index.HasValue == false;
        }

        private Quote? GetValue()
        {
            var symbol = _chartContext.SymbolWrapper.UIThreadSymbol;

            // With no symbol the quote is null.
            if (symbol == null)
            {
                return null;
            }

            return _spotPriceType switch
            {
                SpotPriceType.Bid => symbol.Bid,
                SpotPriceType.Ask => symbol.Ask,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        public void Dispose()
        {
            _chartContext.SymbolWrapper.UIThreadQuotesChanged -= Update;
            _currentBarUIThreadService.Changed -= Update;
        }
    }
}
