/*
 * Partner tab of the invite app: the view-model's CurrentUrl is bound one way onto the base
 * class's CurrentUrl, which loads the page. Each OnStart asks the resolved IUrlUpdateRequester to
 * update the InvitePartner address.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Core.Tools.Application;
using Mobile.Domain.CId.Configurations;
using Mobile.ViewModels.Apps.Invite.Partner;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.Partner
{
    /// <summary>The partner web page of the invite app; its address is asked for again on every start.</summary>
    public class InvitePartnerTabView : InviteBaseWebViewTabView<IPartnerTabViewModel>
    {
        /// <summary>
        /// Resolved once, when the fragment is constructed.
        /// </summary>
        private readonly IUrlUpdateRequester _urlUpdateRequester = Resolver.Instance.Resolve<IUrlUpdateRequester>();

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPartnerTabViewModel>, IPartnerTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindProperty(this, v => v.CurrentUrl, vm => vm.CurrentUrl, mode: Core.Binding.Bindings.BindingMode.OneWay);
        }

        public override void OnStart()
        {
            base.OnStart();
            // Runs after the base start, on every start and not only the first.
            RequestUrlUpdate();
        }

        /// <summary>
        /// If the resolver gave no requester, nothing is asked for.
        /// </summary>
        protected override void RequestUrlUpdate() => _urlUpdateRequester?.RequestUpdate(UrlType.InvitePartner);
    }
}
