/*
 * Menu item that opens the screen for creating a new price alert, hidden while the current account
 * is shared with this user. It builds its own sharing-status value source from a factory, so it
 * owns that source and disposes it. Visibility is a calculated field that is recomputed and
 * announced whenever the source is invalidated. The title is refreshed on culture changes. Running
 * the command pushes the alert-creation view model with no parameters.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.CreatePriceAlert
{
    [Export(typeof (ICreatePriceAlertMenuItemViewModel), InstanceKind.PerApplication)]
    public sealed class CreatePriceAlertMenuItemViewModel : MenuItemViewModelBase, ICreatePriceAlertMenuItemViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly ICurrentAccountIsSharedWithMeValueSource _currentAccountIsSharedWithMeValueSource;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly ICalculatedField<string> _title;

        public CreatePriceAlertMenuItemViewModel(INavigationService navigationService,
                                                 IMobileRelayCommandFactory commandFactory,
                                                 IBrokerConfigurationRepository brokerConfigurationRepository,
                                                 ICurrentCultureService currentCultureService,
                                                 IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();
            _navigationService = navigationService;
            // The source is created per item rather than injected directly, which is why Dispose
            // disposes it.
            _currentAccountIsSharedWithMeValueSource = currentAccountIsSharedWithMeValueSourceFactory.Create();
            Command = commandFactory.Create(Execute);
            // Comparing with true makes a null sharing status count as not shared: null or false
            // shows the item, and only true hides it.
            _isVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), () => _currentAccountIsSharedWithMeValueSource.Value != true);
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => MobileStrings.CreatePriceAlertMenu);
            _currentAccountIsSharedWithMeValueSource.Invalidated += OnSharingStatusChanged;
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
            get { return Services.Navigation.MenuIconType.CreatePriceAlert; }
        }

        /// <summary>
        /// Refresh before notifying, so listeners rereading IsVisible get the recomputed value.
        /// </summary>
        private void OnSharingStatusChanged()
        {
            _isVisibleField.Refresh();
            RaiseIsVisibleChanged();
        }

        protected override void HandleCurrentCultureChanged()
        {
            _title.Refresh();
        }

        private void Execute()
        {
            // Pushes the alert-creation page onto the navigation stack; the null argument passes
            // no navigation parameters.
            _navigationService.Push(typeof(CreateNewAlertViewModel), null);
        }

        public override void Dispose()
        {
            // Detach the handler before disposing the source, so no invalidation reaches this item
            // during or after teardown.
            _currentAccountIsSharedWithMeValueSource.Invalidated -= OnSharingStatusChanged;
            _currentAccountIsSharedWithMeValueSource.Dispose();
            Command?.Dispose();
            base.Dispose();
        }
    }
}
