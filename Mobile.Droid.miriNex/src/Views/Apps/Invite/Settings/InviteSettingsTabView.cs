/*
 * Settings tab of the invite app: the view-model's CurrentUrl flows one way into the base class's
 * CurrentUrl, which loads the page. Each OnStart asks the resolved IUrlUpdateRequester to update
 * the Settings address.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Core.Tools.Application;
using Mobile.Domain.CId.Configurations;
using Mobile.ViewModels.Apps.Invite.Settings;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.Settings
{
    /// <summary>The invite settings web page; its address is asked for again on every start.</summary>
    public class InviteSettingsTabView : InviteBaseWebViewTabView<ISettingsTabViewModel>
    {
        /// <summary>
        /// Resolved once, when the fragment is constructed.
        /// </summary>
        private readonly IUrlUpdateRequester _urlUpdateRequester = Resolver.Instance.Resolve<IUrlUpdateRequester>();

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ISettingsTabViewModel>, ISettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindProperty(this, v => v.CurrentUrl, vm => vm.CurrentUrl, mode: Core.Binding.Bindings.BindingMode.OneWay);
        }

        public override void OnStart()
        {
            base.OnStart();
            // Runs after the base start, on every start.
            RequestUrlUpdate();
        }

        /// <summary>
        /// If the resolver gave no requester, the call is skipped.
        /// </summary>
        protected override void RequestUrlUpdate() => _urlUpdateRequester?.RequestUpdate(UrlType.Settings);
    }
}
