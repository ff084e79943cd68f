/*
 * Provides the UI size kind of the symbol context's current symbol as a value source. It
 * recalculates when the symbol changes or the account info readiness changes. The repository is
 * not read in CalculateValue; its readiness event only serves to trigger a new calculation by the
 * provider.
 */
using System;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    /// <summary>
    /// The size kind of the context's symbol, recalculated when the symbol is replaced or the
    /// trading account info becomes ready or goes away.
    /// </summary>
    public sealed class UISizeKindValueSource : ValueSource<UISizeKind>, IUISizeKindValueSource
    {
        private readonly ISymbolContext _symbolContext;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IUISizeKindProvider _uiSizeKindProvider;

        public UISizeKindValueSource(ISymbolContext symbolContext,
            IUISizeKindProvider uiSizeKindProvider,
            ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _symbolContext = symbolContext;
            _uiSizeKindProvider = uiSizeKindProvider;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;

            // Invalidate matches both handlers, so the base class recalculates after either a
            // symbol change or a readiness change.
            _symbolContext.ValueChanged += Invalidate;
            _tradingAccountInfoRepository.IsReadyChanged += Invalidate;
        }

        protected override UISizeKind CalculateValue()
        {
            // The symbol value is passed as it is, even when it is null; how a missing symbol maps
            // to a kind is left to the provider.
            return _uiSizeKindProvider.GetSizeKind(_symbolContext.Value);
        }

        /// <summary>
        /// Disposing only drops both subscriptions. Until then, the symbol context and the
        /// repository keep this instance reachable through their events.
        /// </summary>
        public void Dispose()
        {
            _symbolContext.ValueChanged -= Invalidate;
            _tradingAccountInfoRepository.IsReadyChanged -= Invalidate;
        }
    }
}
