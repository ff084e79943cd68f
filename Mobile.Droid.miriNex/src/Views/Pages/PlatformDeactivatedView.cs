/*
 * Shows a deactivated-platform page with three one-way texts bound after the base bindings: a
 * title, the broker's name and the contact e-mail.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.PlatformDeactivatedPage;

namespace Mobile.Droid.miriNex.Views.Pages
{
    /// <summary>The platform is deactivated (the broker is suspended): the broker and whom to contact.</summary>
    public class PlatformDeactivatedView : BaseFullScreenFragment<IPlatformDeactivatedViewModel>
    {
        protected override int LayoutId => Resource.Layout.platform_deactivated;

        private TextView TitleText => FindViewById<TextView>(Resource.Id.PlatformDeactivated_TitleText);
        private TextView BrokerText => FindViewById<TextView>(Resource.Id.PlatformDeactivated_BrokerText);
        private TextView EmailText => FindViewById<TextView>(Resource.Id.PlatformDeactivated_EmailText);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPlatformDeactivatedViewModel>, IPlatformDeactivatedViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The e-mail is read through the view model's ContactInformation object, not from a
            // property of the view model itself. The title and broker texts are plain top-level
            // properties.
            bindingSet.BindText(TitleText, vm => vm.Title)
                      .BindText(BrokerText, vm => vm.BrokerName)
                      .BindText(EmailText, vm => vm.ContactInformation.ContactEmail);
        }
    }
}
