/*
 * Raises AccountSwitched when the trading-account repository reports Ready again with a login that
 * differs from the one last seen. It keeps that login and a flag for whether the repository has
 * ever been ready, so becoming ready for the first time, after starting unready, is not counted as
 * a switch.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using System;

namespace Mobile.Domain.Account
{
    [Export(typeof(ITradingAccountSwitchedEventSource))]
    public class TradingAccountSwitchedEventSource : ITradingAccountSwitchedEventSource, IDisposable
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private bool _hasEverBeenReady;
        private long _lastLogin;

        public TradingAccountSwitchedEventSource(ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;

            _tradingAccountInfoRepository.Ready += OnRepositoryReady;

            // The initial snapshot means that a repository which is already ready at construction
            // makes the next Ready event comparable.
            UpdateState();
        }

        public event Action? AccountSwitched;

        private void OnRepositoryReady()
        {
            // Compares against the old snapshot before refreshing it: if the last login was 100, a
            // Ready event with login 200 raises AccountSwitched, and one with login 100 does not.
            if (_hasEverBeenReady && _lastLogin != _tradingAccountInfoRepository.TradingAccountInfo.Login)
            {
                AccountSwitched.Raise();
            }

            UpdateState();
        }

        private void UpdateState()
        {
            // The or-assignment keeps the flag true once it has been set, even if the repository
            // later stops being ready.
            _hasEverBeenReady |= _tradingAccountInfoRepository.IsReady;
            _lastLogin = _tradingAccountInfoRepository.TradingAccountInfo.Login;
        }

        public void Dispose()
        {
            // Unsubscribes from Ready so the repository stops calling this instance.
            _tradingAccountInfoRepository.Ready -= OnRepositoryReady;
        }
    }
}
