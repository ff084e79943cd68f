/*
 * Web view tab for invited traders whose page address is requested from an IUrlUpdateRequester
 * under UrlType.InvitedTraders. A JavaScript bridge lets the loaded page ask for a fresh address,
 * and every OnStart asks as well. CurrentUrl flows in from the view model, while CurrentWebViewUrl
 * flows back to the view model's CurrentUrl.
 */
using Android.Runtime;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Tools.Application;
using Mobile.Domain.CId.Configurations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges;
using Mobile.ViewModels.Apps.Invite.InvitedTraders;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.InvitedTraders
{
	public class InvitedTradersTabView : InviteBaseWebViewTabView<IInvitedTradersTabViewModel>
	{
		private readonly IUrlUpdateRequester _urlUpdateRequester = Resolver.Instance.Resolve<IUrlUpdateRequester>();
		private RefreshUrlJavaScriptBridge _refreshUrlJavaScriptBridge;

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IInvitedTradersTabViewModel>, IInvitedTradersTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet
				.BindProperty(this, v => v.CurrentUrl, vm => vm.CurrentUrl, mode: Core.Binding.Bindings.BindingMode.OneWay)
				.BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentUrl, mode: Core.Binding.Bindings.BindingMode.OneWayToSource);
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			_refreshUrlJavaScriptBridge = new RefreshUrlJavaScriptBridge();
			_refreshUrlJavaScriptBridge.ShouldRefreshUrl += RequestUrlUpdate;

			// Exposed to page scripts under the name RefreshUrlJavaScriptBridge; it needs the
			// layout's WebView, so it runs after the base layout creation.
			WebView.AddJavascriptInterface(_refreshUrlJavaScriptBridge, nameof(RefreshUrlJavaScriptBridge));
		}

		public override void OnStart()
		{
			base.OnStart();
			RequestUrlUpdate();
		}

		protected override void RequestUrlUpdate()
		{
			_urlUpdateRequester?.RequestUpdate(UrlType.InvitedTraders);
		}

		protected override void OnLayoutDestroy()
		{
			if (_refreshUrlJavaScriptBridge is not null)
			{
				// The null check covers teardown without a prior layout creation, and removing the
				// handler stops the bridge from requesting updates after the layout is gone.
				_refreshUrlJavaScriptBridge.ShouldRefreshUrl -= RequestUrlUpdate;
			}
			base.OnLayoutDestroy();
		}
	}
}
