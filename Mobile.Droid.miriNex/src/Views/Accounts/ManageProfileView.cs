/*
 * Builds the manage-profile screen. Each of the five buttons gets a localized label and a click
 * binding to its own command on IManageProfileViewModel. The title text is bound to the view
 * model's Title. The buttons only dispatch commands, so what each choice leads to is decided by
 * the view model.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;

namespace Mobile.Droid.miriNex.Views.Accounts
{
    /// <summary>Manage profile: a button per profile command (id, credentials, sessions, notifications, delete the account).</summary>
    public class ManageProfileView : BaseFullScreenFragment<IManageProfileViewModel>
    {
        protected override int LayoutId => Resource.Layout.manage_profile;

        private TextView TitleText => FindViewById<TextView>(Resource.Id.ManageProfile_TitleText);
        private Button PellaroButton => FindViewById<Button>(Resource.Id.ManageProfile_PellaroButton);
        private Button CredentialsButton => FindViewById<Button>(Resource.Id.ManageProfile_CredentialsButton);
        private Button SessionsButton => FindViewById<Button>(Resource.Id.ManageProfile_SessionsButton);
        private Button NotificationsButton => FindViewById<Button>(Resource.Id.ManageProfile_NotificationsButton);
        private Button DeleteAccountButton => FindViewById<Button>(Resource.Id.ManageProfile_DeleteAccountButton);

        /// <summary>
        /// The button labels are fixed localized strings set once here, while the title is bound,
        /// so only the title follows changes in the view model.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            PellaroButton.Text = MobileStrings.Profile;
            CredentialsButton.Text = MobileStrings.Credentials;
            SessionsButton.Text = MobileStrings.Sessions;
            NotificationsButton.Text = MobileStrings.Notifications;
            DeleteAccountButton.Text = MobileStrings.DeleteAccount;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IManageProfileViewModel>, IManageProfileViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // These are plain click bindings, so the buttons' enabled state is not tied to their
            // commands, unlike the BindClickAndEnability bindings used on other screens.
            bindingSet.BindText(TitleText, vm => vm.Title)
                      .BindClick(PellaroButton, vm => vm.ManagePellaroCommand)
                      .BindClick(CredentialsButton, vm => vm.ManageCredentialsCommand)
                      .BindClick(SessionsButton, vm => vm.ManageSessionsCommand)
                      .BindClick(NotificationsButton, vm => vm.NotificationsCommand)
                      .BindClick(DeleteAccountButton, vm => vm.DeleteAccountCommand);
        }
    }
}
