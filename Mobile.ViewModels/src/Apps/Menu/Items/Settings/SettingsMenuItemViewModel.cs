/*
 * Shows an always-visible Settings entry that pushes the settings screen onto navigation when run.
 * Besides its title, it exposes the current culture name, which is recomputed from the culture
 * service when the base reports a culture change. The title itself is read from the localized
 * strings on every get rather than cached.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Settings;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Apps.Menu.Items.Settings
{ 
    [Export(InstanceKind.AlwaysNew, typeof(ISettingsMenuItemViewModel))]
    public sealed class SettingsMenuItemViewModel :
        MenuItemViewModelBase,
        ISettingsMenuItemViewModel
    {
        public SettingsMenuItemViewModel(INavigationService navigationService,
            IMobileRelayCommandFactory commandFactory,
            ICurrentCultureService currentCultureService)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();
            _navigationService = navigationService;
            // The culture service's method is passed as the calculation, so each Refresh asks the
            // service for the name again instead of keeping the value captured at construction.
            _cultureNameField = CalculatedFields.CreateCalculatedField(this, nameof(CultureName),
                currentCultureService.GetCurrentCultureName);
            Command = commandFactory.Create(Execute);
        }

        public string CultureName
        {
            get
            {
                return _cultureNameField.Value;
            }
        }

        public override bool IsVisible
        {
            get
            {
                return true;
            }
        }

        public override string Title
        {
            get
            {
                return MobileStrings.Settings;
            }
        }

        public override MenuIconType? MenuIconType
        {
            get
            {
                return Services.Navigation.MenuIconType.Settings;
            }
        }
        
        private void Execute()
        {
            _navigationService.Push(typeof(SettingsViewModel));
        }

        /// <summary>
        /// Only the culture name needs refreshing, because the title getter already reads the
        /// current string on each call.
        /// </summary>
        protected override void HandleCurrentCultureChanged()
        {
            _cultureNameField.Refresh();   
        }

        public override void Dispose()
        {
            Command?.Dispose();

            base.Dispose();
        }

        private readonly ICalculatedField<string> _cultureNameField;
        private readonly INavigationService _navigationService;
    }
}
