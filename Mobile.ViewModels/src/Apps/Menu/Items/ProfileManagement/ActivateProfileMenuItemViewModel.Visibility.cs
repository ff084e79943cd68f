using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.ViewModels.Apps.Menu.Items.ProfileManagement
{
    public partial class ActivateProfileMenuItemViewModel
    {
        /// <summary>
        /// Shown while profile management is available and the profile is not validated yet; a
        /// submitted profile keeps the item, whose command then shows the submitted dialog.
        /// </summary>
        private bool CalculateVisibility()
        {
            return _profileManagementAvailabilityValueSource.Value == true && _kycProfile.Status != Status.Validated;
        }
    }
}
