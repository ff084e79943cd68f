/*
 * Shared base for the deposit and withdrawal menu items, parameterised by the funds-management tab
 * it opens. From factories it creates the tab-specific enabled-state value source and the command,
 * and it owns and disposes both. Visibility is computed on each read from the broker configuration
 * and that value source, and a change notification is raised when either reports a change. The
 * title and the additional icon are calculated fields; the icon comes from the shared
 * deposit/withdrawal menu type source and marks entries that open an external browser. Subclasses
 * supply only the title text and, if any, their icon.
 */
using System.ComponentModel;
using Core.Container;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Listeners;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
    public abstract class FundsManagementMenuItemViewModelBase : MenuItemViewModelBase, IUpdatedEventListener
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICurrentAccountFundsManagementEnabledValueSource _currentAccountFundsManagementEnabledValueSource;
        private readonly IDepositWithdrawalMenuTypeValueSource _depositWithdrawalMenuTypeValueSource;

        private readonly ICalculatedField<MenuAdditionalIconType?> _menuAdditionalIconTypeField;
        private readonly ICalculatedField<string> _title;

        /// <summary>
        /// Subclasses supply this value, and it is read through the title field, so the title
        /// changes only when that field is refreshed.
        /// </summary>
        protected abstract string FundsManagementTitle { get; }

        protected FundsManagementMenuItemViewModelBase(FundsManagementTabKind fundsManagementTabKind,
                                                       IFactory<FundsManagementTabKind, IShowFundsManagementCommand> showFundsManagementCommandFactory,
                                                       ICurrentCultureService currentCultureService,
                                                       IBrokerConfigurationRepository brokerConfigurationRepository,
                                                       IFactory<FundsManagementTabKind, ICurrentAccountFundsManagementEnabledValueSource> currentAccountFundsManagementEnabledValueSourceFactory,
                                                       IDepositWithdrawalMenuTypeValueSource depositWithdrawalMenuTypeValueSource)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _depositWithdrawalMenuTypeValueSource = depositWithdrawalMenuTypeValueSource;

            _currentAccountFundsManagementEnabledValueSource = currentAccountFundsManagementEnabledValueSourceFactory.Create(fundsManagementTabKind);
            // The lambda calls the abstract property at refresh time rather than copying its value
            // during construction.
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => FundsManagementTitle);
            _menuAdditionalIconTypeField = CalculatedFields.CreateCalculatedField(this, nameof(MenuAdditionalIconType), CalculateMenuAdditionalIconType);
            Command = showFundsManagementCommandFactory.Create(fundsManagementTabKind);

            _currentAccountFundsManagementEnabledValueSource.Invalidated += OnCurrentAccountFundsManagementEnabledValueSourceInvalidated;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
            _depositWithdrawalMenuTypeValueSource.Invalidated += RefreshMenuAdditionalIconType;
        }

        public override string Title
        {
            get { return _title.Value; }
        }

        public override MenuAdditionalIconType? MenuAdditionalIconType
        {
            get { return _menuAdditionalIconTypeField.Value; }
        }

        /// <summary>
        /// This value is not cached: each read combines the broker flag with the value source, so
        /// the visibility handlers only need to raise the change notification. Both must be true;
        /// for example, funds management enabled for the broker but disabled for the current
        /// account gives false.
        /// </summary>
        public override bool IsVisible
        {
            get { return _brokerConfigurationRepository.CurrentBrokerConfiguration.IsFundsManagementEnabled && _currentAccountFundsManagementEnabledValueSource.Value; }
        }

        /// <summary>
        /// Update-listener callback; it refreshes only the title.
        /// </summary>
        public void OnUpdated()
        {
            _title.Refresh();
        }

        protected override void HandleCurrentCultureChanged()
        {
            _title.Refresh();
        }

        private void RefreshMenuAdditionalIconType()
        {
            _menuAdditionalIconTypeField.Refresh();
        }

        /// <summary>
        /// Maps the menu type to an optional icon: Default gives no extra icon, and ExternalBrowser
        /// gives the open-in-external-browser marker. Any other enum value throws
        /// InvalidEnumArgumentException carrying its numeric value.
        /// </summary>
        private MenuAdditionalIconType? CalculateMenuAdditionalIconType()
        {
            switch (_depositWithdrawalMenuTypeValueSource.Value)
            {
                case DepositWithdrawalMenuType.Default:
                    return null;
                case DepositWithdrawalMenuType.ExternalBrowser:
                    return Services.Navigation.MenuAdditionalIconType.OpenInExternalBrowser;
                default:
                    throw new InvalidEnumArgumentException(nameof(_depositWithdrawalMenuTypeValueSource.Value), (int)_depositWithdrawalMenuTypeValueSource.Value, typeof(DepositWithdrawalMenuType));
            }
        }

        /// <summary>
        /// There is no cached visibility to refresh, so announcing the change is enough.
        /// </summary>
        private void OnBrokerConfigurationOnCurrentBrokerConfigurationChanged()
        {
            RaiseIsVisibleChanged();
        }

        private void OnCurrentAccountFundsManagementEnabledValueSourceInvalidated()
        {
            RaiseIsVisibleChanged();
        }

        /// <summary>
        /// Unsubscribes everything set up in the constructor and disposes the owned value source
        /// and command. The injected menu type source is only unsubscribed, not disposed.
        /// </summary>
        public override void Dispose()
        {
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
            _currentAccountFundsManagementEnabledValueSource.Invalidated -= OnCurrentAccountFundsManagementEnabledValueSourceInvalidated;
            _currentAccountFundsManagementEnabledValueSource.Dispose();
            _depositWithdrawalMenuTypeValueSource.Invalidated -= RefreshMenuAdditionalIconType;
            Command?.Dispose();
            base.Dispose();
        }
    }
}
