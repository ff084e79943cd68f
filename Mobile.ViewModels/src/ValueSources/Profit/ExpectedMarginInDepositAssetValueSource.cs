/*
 * Keeps the latest server answer for the expected margin in a field and serves it unchanged as the
 * value, while a deferred event batches input changes into requests. The constructor sends one
 * request straight away. After that, every raise of the deferred event calls Request, which does
 * nothing after disposal, without a symbol, or before the account info is ready. Each answer
 * carries the number of its request, so a late reply to an older request is dropped. Dispose
 * unhooks every handler it added.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Promises;
using Mobile.Domain.Trade;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Profit
{
    /// <summary>
    /// Expected margin of an order of the given symbol and size, as the server calculates it in the
    /// deposit asset. Null until the first answer arrives or when the request fails. Changes of the
    /// symbol, size, stop loss or account are collected by a deferred event and cause one new request.
    /// </summary>
    public sealed class ExpectedMarginInDepositAssetValueSource : ValueSourcePerDependency<ExpectedMargin?>
    {
        private static readonly TimeSpan RequestDelay = TimeSpan.FromMilliseconds(300);

        private readonly IDeferredEvent _deferredRequest;
        private readonly IExpectedMarginRepository _expectedMarginRepository;
        private readonly ISizeContext _sizeContext;
        private readonly IStopLossContext _stopLossContext;
        private readonly ISymbolContext _symbolContext;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        /// <summary>
        /// Written only by OnExpectedMarginReceived; CalculateValue returns it unchanged.
        /// </summary>
        private ExpectedMargin? _expectedMargin;
        /// <summary>
        /// Incremented for each request sent, and only a reply tagged with the current number is
        /// applied. For example, with requests 1 and 2 in flight, a reply to 1 that arrives after 2
        /// was sent is ignored.
        /// </summary>
        private int _requestNumber;
        /// <summary>
        /// Set first in Dispose, so replies and deferred raises that arrive later do nothing.
        /// </summary>
        private bool _isDisposed;

        public ExpectedMarginInDepositAssetValueSource(ITradingAccountInfoRepository tradingAccountInfoRepository, ISymbolContext symbolContext,
            ISizeContext sizeContext, IExpectedMarginRepository expectedMarginRepository, IDeferredEventsFactory deferredEventFactory,
            IStopLossContext stopLossContext, IProfitValuesFactory profitValuesFactory)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
            _expectedMarginRepository = expectedMarginRepository;
            _stopLossContext = stopLossContext;

            _deferredRequest = deferredEventFactory.Create(RequestDelay);
            // Raised is wired to Request before any input subscription can raise it.
            _deferredRequest.Raised += Request;

            // The stop loss flags also trigger a request, even though only the symbol and size are
            // sent.
            _symbolContext.ValueChanged += _deferredRequest.RaiseIfNeeded;
            _sizeContext.ValueChanged += _deferredRequest.RaiseIfNeeded;
            _stopLossContext.IsEnabledChanged += _deferredRequest.RaiseIfNeeded;
            _stopLossContext.IsGuaranteedChanged += _deferredRequest.RaiseIfNeeded;
            // Readiness changes matter because Request does nothing until the account info
            // repository is ready.
            _tradingAccountInfoRepository.IsReadyChanged += _deferredRequest.RaiseIfNeeded;

            // The first request is sent at once, without the delay. If it is skipped for lack of a
            // symbol or readiness, a later symbol or readiness change triggers it.
            Request();
        }

        protected override ExpectedMargin? CalculateValue()
        {
            return _expectedMargin;
        }

        private void Request()
        {
            // The symbol is read once, so the null check and the request use the same value.
            var symbol = _symbolContext.Value;
            if (_isDisposed || symbol == null || !_tradingAccountInfoRepository.IsReady)
            {
                return;
            }

            // Only the answer to the latest request is kept.
            var requestNumber = ++_requestNumber;
            // The size is read when the request is sent, and the reply is tagged with this
            // request's number.
            _expectedMarginRepository.GetExpectedMarginAsync(symbol, _sizeContext.Value)
                .OnSuccess(result => OnExpectedMarginReceived(requestNumber, result));
        }

        private void OnExpectedMarginReceived(int requestNumber, GetExpectedMarginResult result)
        {
            // Ignores replies that arrive after disposal and replies to any request except the
            // latest.
            if (_isDisposed || requestNumber != _requestNumber)
            {
                return;
            }

            // An unsuccessful result clears the value to null instead of keeping the previous
            // margin.
            _expectedMargin = result.Succeed ? result.ExpectedMargin : (ExpectedMargin?)null;
            Invalidate();
        }

        public override void Dispose()
        {
            // Setting the flag first means an in-flight reply that lands during or after
            // unsubscription is ignored.
            _isDisposed = true;
            _symbolContext.ValueChanged -= _deferredRequest.RaiseIfNeeded;
            _sizeContext.ValueChanged -= _deferredRequest.RaiseIfNeeded;
            _stopLossContext.IsEnabledChanged -= _deferredRequest.RaiseIfNeeded;
            _stopLossContext.IsGuaranteedChanged -= _deferredRequest.RaiseIfNeeded;
            _tradingAccountInfoRepository.IsReadyChanged -= _deferredRequest.RaiseIfNeeded;
            // Request is detached and the deferred event disposed only after the input handlers
            // are removed, and all of this happens before base disposal.
            _deferredRequest.Raised -= Request;
            _deferredRequest.Dispose();
            base.Dispose();
        }
    }
}
