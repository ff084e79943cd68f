/*
 * Tracks whether the current trading account is limited-risk through two levels of events: the
 * repository's ready change decides which account info object is watched, and that object's
 * Updated event recomputes the flag. Invalidate is raised only when the boolean actually flips.
 */
using Core.Tools.Threading;
using Mobile.Domain.Account;

namespace Mobile.Domain.ValueSources
{
    public class IsLimitedRiskAccountEagerValueSource : AbstractValueSource<bool>, IIsLimitedRiskAccountEagerValueSource
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private ITradingAccountInfo _tradingAccountInfo;
        private bool _value;

        public IsLimitedRiskAccountEagerValueSource(ITradingAccountInfoRepository tradingAccountInfoRepository)
            : base(ThreadKind.Main)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tradingAccountInfoRepository.IsReadyChanged += OnRepositoryIsReadyChanged;
            // Subscribe has to run before CalculateValue, because the value is read from the info
            // field that Subscribe sets.
            Subscribe();
            _value = CalculateValue();
        }

        public override bool Value => _value;

        private void OnRepositoryIsReadyChanged()
        {
            // Resubscribing first lets Update read the new account info; in the other order it
            // would compute from the old object.
            Subscribe();
            Update();
        }

        private void Subscribe()
        {
            var tradingAccountInfo = _tradingAccountInfoRepository.IsReady ? _tradingAccountInfoRepository.TradingAccountInfo : null;

            // Same object, or null on both sides: nothing to move, and no second Updated handler
            // is attached.
            if (ReferenceEquals(tradingAccountInfo, _tradingAccountInfo))
            {
                return;
            }

            if (_tradingAccountInfo != null)
            {
                _tradingAccountInfo.Updated -= Update;
            }

            _tradingAccountInfo = tradingAccountInfo;

            if (_tradingAccountInfo != null)
            {
                _tradingAccountInfo.Updated += Update;
            }
        }

        private void Update()
        {
            var value = CalculateValue();

            if (value == _value)
            {
                return;
            }

            _value = value;
            Invalidate();
        }

        private bool CalculateValue()
        {
            // False whenever no account info is held, which includes every time the repository is
            // not ready.
            return _tradingAccountInfo != null && _tradingAccountInfo.IsLimitedRisk;
        }

        public void Dispose()
        {
            _tradingAccountInfoRepository.IsReadyChanged -= OnRepositoryIsReadyChanged;

            if (_tradingAccountInfo != null)
            {
                _tradingAccountInfo.Updated -= Update;
                _tradingAccountInfo = null;
            }
        }
    }
}
