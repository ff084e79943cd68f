using System;
using Mobile.Domain.Account;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.EmailAlerts
{
    /// <summary>
    /// Whether the current trading account gets its statements by email; false while the account is not known.
    /// </summary>
    public sealed class SendStatementByEmailValueSource : ValueSource<bool>, ISendStatementByEmailValueSource, IDisposable
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private ITradingAccountInfo _tradingAccountInfo;

        public SendStatementByEmailValueSource(ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tradingAccountInfoRepository.IsReadyChanged += OnIsReadyChanged;
            Subscribe();
        }

        protected override bool CalculateValue()
        {
            return _tradingAccountInfoRepository.IsReady && (_tradingAccountInfoRepository.TradingAccountInfo?.AreStatementsSendByEmail ?? false);
        }

        private void OnIsReadyChanged()
        {
            Subscribe();
            Invalidate();
        }

        private void Subscribe()
        {
            if (_tradingAccountInfo != null)
                _tradingAccountInfo.Updated -= Invalidate;
            _tradingAccountInfo = _tradingAccountInfoRepository.IsReady ? _tradingAccountInfoRepository.TradingAccountInfo : null;
            if (_tradingAccountInfo != null)
                _tradingAccountInfo.Updated += Invalidate;
        }

        public void Dispose()
        {
            _tradingAccountInfoRepository.IsReadyChanged -= OnIsReadyChanged;
            if (_tradingAccountInfo != null)
                _tradingAccountInfo.Updated -= Invalidate;
        }
    }
}
