using System;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    /// <summary>
    /// A disabled protection has no error. An enabled one must first be on the right side of the
    /// price (the range check of its kind), then at least the symbol's minimal distance away.
    /// The rules re-run when the trade side, the symbol or a minimal distance changes.
    /// </summary>
    public abstract class SymbolProtectionViewModelValidatorBase : MobileValidatorBase<IProtectionViewModel>, ISymbolProtectionViewModelValidator
    {
        private readonly ISymbolContext _symbolContext;
        private readonly Mobile.Domain.Context.IContext<TradeSide> _tradeSideContext;
        private readonly IValueSourcePerDependency<decimal?> _minDistanceValueSource;
        private readonly IPipsFormatService _pipsFormatService;

        protected SymbolProtectionViewModelValidatorBase(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext,
            IValueSourcePerDependency<decimal?> minDistanceValueSource, IPipsFormatService pipsFormatService)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _minDistanceValueSource = minDistanceValueSource;
            _pipsFormatService = pipsFormatService;

            AddRule(nameof(IProtectionViewModel.PipsValue), ValidatePips);
            AddDependentProperty(nameof(IProtectionViewModel.IsEnabled));

            _tradeSideContext.ValueChanged += RaiseRulesChanged;
            _symbolContext.ValueChanged += RaiseRulesChanged;
            _minDistanceValueSource.Invalidated += RaiseRulesChanged;
        }

        /// <summary>The range check of the protection kind; empty or null when the pips are on the right side.</summary>
        protected abstract string GetRangeError(decimal pipsValue);

        /// <summary>The minimal distance in pips that applies to this view model; null for none.</summary>
        protected virtual decimal? GetMinDistance(IProtectionViewModel viewModel)
        {
            return _minDistanceValueSource.Value;
        }

        protected abstract string MinDistanceMessageFormat { get; }

        private string ValidatePips(IProtectionViewModel viewModel)
        {
            if (!viewModel.IsEnabled)
            {
                return NoError;
            }

            var rangeError = GetRangeError(viewModel.PipsValue);
            if (!string.IsNullOrEmpty(rangeError))
            {
                return rangeError;
            }

            var minDistance = GetMinDistance(viewModel);
            if (minDistance.HasValue && Math.Abs(viewModel.PipsValue) < minDistance.Value)
            {
                var digitsInfo = _symbolContext.Value?.DigitsInfo;
                return string.Format(MinDistanceMessageFormat, _pipsFormatService.FormatPipsWithTitle(digitsInfo, minDistance));
            }

            return NoError;
        }

        public virtual void Dispose()
        {
            _tradeSideContext.ValueChanged -= RaiseRulesChanged;
            _symbolContext.ValueChanged -= RaiseRulesChanged;
            _minDistanceValueSource.Invalidated -= RaiseRulesChanged;
            _minDistanceValueSource.Dispose();
        }
    }
}
