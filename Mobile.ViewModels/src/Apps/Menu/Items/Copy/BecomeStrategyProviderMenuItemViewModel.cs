/*
 * Menu item that opens the become-strategy-provider page, shown only while the current broker
 * configuration has copy enabled. Visibility and the localized title are calculated fields.
 * Visibility is recalculated and announced when the repository reports a configuration change, and
 * the title is refreshed on culture changes. Running the command pushes the page view model onto
 * the navigation stack with no parameters. Dispose detaches the configuration handler and disposes
 * the command before the base cleanup.
 */
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.Copy
{
    [Export(typeof (IBecomeStrategyProviderMenuItemViewModel), InstanceKind.PerApplication)]
    public sealed class BecomeStrategyProviderMenuItemViewModel : MenuItemViewModelBase, IBecomeStrategyProviderMenuItemViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly ICalculatedField<string> _title;

        public BecomeStrategyProviderMenuItemViewModel(INavigationService navigationService, IMobileRelayCommandFactory commandFactory, IBrokerConfigurationRepository brokerConfigurationRepository, ICurrentCultureService currentCultureService)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();
            _navigationService = navigationService;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            Command = commandFactory.Create(Execute);
            // The lambda reads the repository's current configuration each time the field is
            // refreshed, so a changed configuration takes effect only after Refresh is called.
            _isVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), () => brokerConfigurationRepository.CurrentBrokerConfiguration.IsCopyEnabled);
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => MobileStrings.CopyView_BecomeStrategyProvider);
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
        }

        public override bool IsVisible
        {
            get { return _isVisibleField.Value; }
        }

        public override string Title
        {
            get { return _title.Value; }
        }

        public override MenuIconType? MenuIconType
        {
            get { return Services.Navigation.MenuIconType.BecomeProvider; }
        }

        private void OnBrokerConfigurationOnCurrentBrokerConfigurationChanged()
        {
            // Recompute first, then notify, so listeners that reread IsVisible see the new value.
            _isVisibleField.Refresh();
            RaiseIsVisibleChanged();
        }

        protected override void HandleCurrentCultureChanged()
        {
            _title.Refresh();
        }

        private void Execute()
        {
            _navigationService.Push(typeof(BecomeStrategyProviderPageViewModel), null);
        }

        public override void Dispose()
        {
            // Unsubscribing stops the repository from calling into this item, or keeping it
            // reachable through the event, after disposal.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
            Command?.Dispose();
            base.Dispose();
        }
    }
}
