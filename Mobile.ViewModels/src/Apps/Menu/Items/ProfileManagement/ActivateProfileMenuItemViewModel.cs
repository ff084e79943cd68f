/*
 * Shows an account-activation entry in the menu. Its visibility is recalculated whenever the Kyc
 * profile updates or profile-management availability is invalidated. Its title is a localized
 * string that is read again on a culture change. Running it asks the activation service to either
 * show the submitted dialog or navigate, whichever that service chooses. The constructor
 * subscribes to three events, and Dispose detaches the same three before disposing the command.
 */
using Core.Binding.Core;
using Core.BrokerConfiguration;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Domain.Account;
using Mobile.Domain.Application;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Localization;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.Menu.Items.ProfileManagement
{
    [Export(InstanceKind.AlwaysNew, typeof(IActivateProfileMenuItemViewModel))]
    public partial class ActivateProfileMenuItemViewModel :
        MenuItemViewModelBase,
        IActivateProfileMenuItemViewModel
    {
        public ActivateProfileMenuItemViewModel(IActivateAccountService activateAccountService,
            IProfileManagementAvailabilityValueSource profileManagementAvailabilityValueSource,
            IKycProfile kycProfile,
            ICurrentCultureService currentCultureService)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();
            _activateAccountService = activateAccountService;
            _profileManagementAvailabilityValueSource = profileManagementAvailabilityValueSource;
            _kycProfile = kycProfile;

            // The calculated fields are created before any event is hooked, so a handler that
            // fires early never meets a null field.
            _isVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), CalculateVisibility);
            Command = new MobileRelayCommand(Execute);
            // The lambda is evaluated again on each Refresh, so the title picks up the string for
            // the current language.
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title),
                () => MobileStrings.FluidOnboardingRibbon_ActivateAccount);

            // Forwards changes of the visibility field to the base's visibility notification so
            // that listeners learn when the item appears or disappears.
            _isVisible.Changed += RaiseIsVisibleChanged;
            _kycProfile.Updated += RefreshVisibility;
            _profileManagementAvailabilityValueSource.Invalidated += OnProfileManagementAvailabilityChanged;
        }
        
        public override bool IsVisible
        {
            get
            {
                return _isVisible.Value;
            }
        }

        public override string Title
        {
            get
            {
                return _title.Value;
            }
        }

        public override MenuIconType? MenuIconType
        {
            get
            {
                return Services.Navigation.MenuIconType.Profile;
            }
        }

        protected override void HandleCurrentCultureChanged()
        {
            _title.Refresh();
        }

        /// <summary>
        /// An availability change feeds the same visibility recalculation as a Kyc profile update.
        /// </summary>
        private void OnProfileManagementAvailabilityChanged()
        {
            RefreshVisibility();
        }

        private void Execute()
        {
            _activateAccountService.ShowSubmittedDialogOrNavigate();
        }

        public override void Dispose()
        {
            // Unsubscribes from the same three events the constructor subscribed to. Leaving any
            // one attached would keep this disposed item reachable from that event source.
            _isVisible.Changed -= RaiseIsVisibleChanged;
            _kycProfile.Updated -= RefreshVisibility;
            _profileManagementAvailabilityValueSource.Invalidated -= OnProfileManagementAvailabilityChanged;
            Command?.Dispose();

            base.Dispose();
        }

        private void RefreshVisibility()
        {
            _isVisible.Refresh();
        }

        #region Private
        
        private readonly ICalculatedField<string> _title;
        private readonly ICalculatedField<bool> _isVisible;

        private readonly IActivateAccountService _activateAccountService;
        private readonly IProfileManagementAvailabilityValueSource _profileManagementAvailabilityValueSource;

        private readonly IKycProfile _kycProfile;
        
        #endregion
    }
}
