/*
 * Filter option for one trader account, keyed in the filter by trader login, broker name and
 * environment. Its title depends on the build's cross-broker type. NoCross builds show the
 * account's environment-and-login text. Other builds show "demo/live - login - broker", using the
 * short broker title when the repository has one and the account's broker title otherwise. The
 * constructor subscribes to the short-title repository's readiness changes and Dispose
 * unsubscribes; each readiness change raises TitleChanged so bound views read Title again.
 */
using System;
using Core.BrokerConfiguration;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public class AccountFilterOption : IFilterOption
    {
        private readonly ICIdTraderAccount _account;
        private readonly IBrokerShortTitleRepository _brokerShortTitleRepository;
        private readonly Domain.Application.Configuration.IBuildConfiguration _buildConfiguration;
        private readonly IMutableFilter _filter;

        public AccountFilterOption(IMutableFilter filter,
                                   ICIdTraderAccount account,
                                   Domain.Application.Configuration.IBuildConfiguration buildConfiguration,
                                   IBrokerShortTitleRepository brokerShortTitleRepository)
        {
            _filter = filter;
            _account = account;
            _buildConfiguration = buildConfiguration;
            _brokerShortTitleRepository = brokerShortTitleRepository;

            // Must be undone in Dispose; until then the repository holds a reference to this
            // option.
            _brokerShortTitleRepository.IsReadyChanged += OnShortBrokerNamesIsReadyChanged;
        }

        /// <summary>
        /// Computed on every read, so a later read after TitleChanged picks up short titles that
        /// have become available.
        /// </summary>
        public string Title => _buildConfiguration.CrossBrokerType == CrossBrokerType.NoCross
                                   ? _account.GetEnvironmentAndLoginFormatted()
                                   : GetEnvironmentLoginAndBrokerFormatted();

        public bool Value
        {
            get { return _filter.GetAccountEnability(_account.TraderLogin, _account.BrokerName, _account.Environment); }
            set
            {
                // Skips no-op writes, so ValueChanged fires only when the stored enability
                // actually changes.
                if (Value == value)
                    return;

                _filter.SetAccountEnability(_account.TraderLogin, _account.BrokerName, _account.Environment, value);
                ValueChanged.Raise();
            }
        }

        public void Dispose()
        {
            _brokerShortTitleRepository.IsReadyChanged -= OnShortBrokerNamesIsReadyChanged;
        }

        public event Action TitleChanged;

        public event Action ValueChanged;

        private string GetEnvironmentLoginAndBrokerFormatted()
        {
            // A null short title falls back to the account's own broker title.
            var brokerTitle = _brokerShortTitleRepository.GetTitle(_account.BrokerName) ?? _account.BrokerTitle;
            return $"{_account.IsLive.IsLiveToLocalizedDemoOrLive()} - {_account.TraderLogin} - {brokerTitle}";
        }

        private void OnShortBrokerNamesIsReadyChanged()
        {
            TitleChanged.Raise();
        }
    }
}
