/*
 * Builds the licence agreement dialog. The title and both button labels are localized strings set
 * once. The two buttons are bound to the view model's commands: one opens more details, the other
 * acknowledges and continues.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.AgreementConfirm;

namespace Mobile.Droid.miriNex.Views.AgreementConfirm
{
    /// <summary>The licence agreement: more details, or acknowledge and continue.</summary>
    public class EulaDialogView : BaseDialogFragment<IEulaViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_dlg_eula;

        private TextView TitleText => FindViewById<TextView>(Resource.Id.Eula_TitleText);
        private Button MoreDetailsButton => FindViewById<Button>(Resource.Id.Eula_MoreDetailsButton);
        private Button AcknowledgeButton => FindViewById<Button>(Resource.Id.Eula_AcknowledgeButton);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The title is a fixed localized string, not a binding, so the view model cannot
            // change it.
            TitleText.Text = MobileStrings.AgreementConfirm_OurEulaForMiriNexHasBeenUpdated;
            MoreDetailsButton.Text = MobileStrings.Details;
            AcknowledgeButton.Text = MobileStrings.Form_Continue;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IEulaViewModel>, IEulaViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // More details is a plain click with no link to its command's state; the acknowledge
            // button is enabled only while AcknowledgeAndContinueCommand can run.
            bindingSet.BindClick(MoreDetailsButton, vm => vm.MoreDetailsCommand)
                      .BindClickAndEnability(AcknowledgeButton, vm => vm.AcknowledgeAndContinueCommand);
        }
    }
}
