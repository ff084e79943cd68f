/*
 * Acts as a readiness gate for Elronex builds. It reports ready only when EULA confirmation and
 * the loginable linked account repository are both ready and at least one account exists. When
 * both are ready but there are no accounts, it sets the navigation back stack to the Elronex
 * create-account page and stays not ready. It reacts to readiness changes of both dependencies and
 * to account list changes, and the constructor runs the check once for the current state. Dispose
 * removes all three handlers.
 */
using System.Linq;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection.Managers;
using Mobile.Domain.Repositories.Account;
using Mobile.Infrastructure.AgreementConfirm;
using Mobile.ViewModels.CreateAccount.Elronex;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Connection.Managers.Elronex
{
    public sealed class ElronexShowCreateAccountPageIfNoTradingAccountsService : ReadyStatusProviderBase, IShowCreateAccountPageIfNoTradingAccountsService
    {
        private readonly IEulaConfirmationService _eulaConfirmationService;
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        private readonly INavigationService _navigationService;

        public ElronexShowCreateAccountPageIfNoTradingAccountsService(
            ILoginableLinkedAccountRepository cloudCredentialsRepository,
            INavigationService navigationService,
            IEulaConfirmationService eulaConfirmationService)
        {
            _loginableLinkedAccountRepository = cloudCredentialsRepository;
            _navigationService = navigationService;
            _eulaConfirmationService = eulaConfirmationService;

            _loginableLinkedAccountRepository.IsReadyChanged += ShowElronexCreateAccountViewModelIfNeeded;
            _loginableLinkedAccountRepository.Accounts.Changed += OnLoginableAccountsChanged;

            _eulaConfirmationService.IsReadyChanged += ShowElronexCreateAccountViewModelIfNeeded;

            ShowElronexCreateAccountViewModelIfNeeded();
        }

        /// <summary>
        /// Navigation start and stop do nothing here; the readiness checks run from events either
        /// way.
        /// </summary>
        public void StopRespondingToNavigationEvents()
        {
        }

        public void StartRespondingToNavigationEvents()
        {
        }

        private void ShowElronexCreateAccountViewModelIfNeeded()
        {
            // While either dependency is not ready, the service reports not ready and does not
            // navigate.
            if (!_eulaConfirmationService.IsReady || !_loginableLinkedAccountRepository.IsReady)
            {
                IsReady = false;
                return;
            }

            // An empty account list sets the back stack again each time this check runs, for
            // example on every readiness change.
            if (!_loginableLinkedAccountRepository.Accounts.Any())
            {
                IsReady = false;
                _navigationService.SetBackStack(typeof(ElronexCreateAccountViewModel));

                return;
            }

            IsReady = true;
        }

        /// <summary>
        /// This handler can only raise IsReady to true and never navigates. If the last account is
        /// removed, IsReady keeps its value until a readiness change runs the full check again.
        /// </summary>
        private void OnLoginableAccountsChanged()
        {
            if (!_eulaConfirmationService.IsReady || !_loginableLinkedAccountRepository.IsReady)
            {
                return;
            }

            if (_loginableLinkedAccountRepository.Accounts.Any())
            {
                IsReady = true;
            }
        }

        public void Dispose()
        {
            _loginableLinkedAccountRepository.IsReadyChanged -= ShowElronexCreateAccountViewModelIfNeeded;
            _loginableLinkedAccountRepository.Accounts.Changed -= OnLoginableAccountsChanged;
            _eulaConfirmationService.IsReadyChanged -= ShowElronexCreateAccountViewModelIfNeeded;
        }
    }
}
