/*
 * Binds the first-account dialog to ICreateFirstAccountInBrowserDialogViewModel. The message comes
 * from the view model, two button captions are fixed strings set in Localize, and each of the
 * three buttons runs its own command.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog;

namespace Mobile.Droid.miriNex.Views.Dialogs
{
    /// <summary>No trading account yet: open a live or a demo account, or change the signed-in id.</summary>
    public class CreateFirstAccountInBrowserDialogView : BaseDialogFragment<ICreateFirstAccountInBrowserDialogViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_dlg_create_first_account;

        private TextView ContentText => FindViewById<TextView>(Resource.Id.CreateFirstAccount_ContentText);
        private Button LiveButton => FindViewById<Button>(Resource.Id.CreateFirstAccount_LiveButton);
        private Button DemoButton => FindViewById<Button>(Resource.Id.CreateFirstAccount_DemoButton);
        private Button ChangeIdButton => FindViewById<Button>(Resource.Id.CreateFirstAccount_ChangeIdButton);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Only the live and demo buttons get captions in code. ChangeIdButton's caption is not
            // set here.
            LiveButton.Text = MobileStrings.OpenLiveAccount;
            DemoButton.Text = MobileStrings.OpenDemoAccount;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<ICreateFirstAccountInBrowserDialogViewModel>, ICreateFirstAccountInBrowserDialogViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // ContentText follows Content as it changes. Each button is bound only to the click of
            // its own command.
            bindingSet.BindText(ContentText, vm => vm.Content)
                      .BindClick(LiveButton, vm => vm.OpenLiveAccountCommand)
                      .BindClick(DemoButton, vm => vm.OpenDemoAccountCommand)
                      .BindClick(ChangeIdButton, vm => vm.ChangeMiriNexIdCommand);
        }
    }
}
