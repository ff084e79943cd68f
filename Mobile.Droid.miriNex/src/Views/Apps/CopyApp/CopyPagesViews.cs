/*
 * Full-screen pages of the copy app that show one copied position, one copied deal, the e-mail
 * statement settings, the become-a-provider link and the help page. Each page inflates its layout,
 * looks up its widgets by id and binds them to its view model in CreateBindings after calling the
 * base, so the views hold no state of their own. The deal page leaves part of its bindings to the
 * trade app's deal page code. The help page builds on the HTML viewer base class for its title,
 * web view and button.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.Blotter;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails;
using Mobile.ViewModels.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp
{
    /// <summary>A copied position's details: identity, symbol, direction, quantity, entry, opening time and unrealized results.</summary>
    public class CopyPositionDetailsView : BaseFullScreenFragment<ICIdPositionDetailsPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_position_details;

        /// <summary>
        /// Looks up a text view by id on every call; it keeps the binding chain short.
        /// </summary>
        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICIdPositionDetailsPageViewModel>, ICIdPositionDetailsPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Every field is one-way text from the info card and unrealized profit-and-loss view
            // models. Quantity goes through CurrentQuantity.Value, so the text follows that inner
            // value.
            bindingSet.BindVisibility(FindViewById<View>(Resource.Id.CopyPositionDetails_ProgressBar), vm => vm.IsLoading)
                      .BindText(Text(Resource.Id.CopyPositionDetails_IdTextView), vm => vm.InfoCardViewModel.PositionId)
                      .BindText(Text(Resource.Id.CopyPositionDetails_SymbolTextView), vm => vm.InfoCardViewModel.SymbolName)
                      .BindText(Text(Resource.Id.CopyPositionDetails_DirectionTextView), vm => vm.InfoCardViewModel.CurrentDirection)
                      .BindText(Text(Resource.Id.CopyPositionDetails_QuantityTextView), vm => vm.InfoCardViewModel.CurrentQuantity.Value)
                      .BindText(Text(Resource.Id.CopyPositionDetails_EntryPriceTextView), vm => vm.InfoCardViewModel.EntryPrice)
                      .BindText(Text(Resource.Id.CopyPositionDetails_CreatedTextView), vm => vm.InfoCardViewModel.CreatedTime)
                      .BindText(Text(Resource.Id.CopyPositionDetails_SwapTextView), vm => vm.UnrealizedProfitAndLossViewModel.Swap)
                      .BindText(Text(Resource.Id.CopyPositionDetails_GrossTextView), vm => vm.UnrealizedProfitAndLossViewModel.GrossProfit)
                      .BindText(Text(Resource.Id.CopyPositionDetails_NetTextView), vm => vm.UnrealizedProfitAndLossViewModel.NetProfit);
        }
    }

    /// <summary>A copied deal's details: symbol and direction, volume, prices, times, results, the deal's identity and the deals that it closed and that closed it.</summary>
    public class CopyDealDetailsView : BaseFullScreenFragment<ICopyDealDetailsPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_deal_details;

        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICopyDealDetailsPageViewModel>, ICopyDealDetailsPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each card view model supplies one group of fields, while the title and loading
            // indicator come from the page view model itself.
            bindingSet.BindText(Text(Resource.Id.CopyDealDetails_TitleTextView), vm => vm.Title)
                      .BindVisibility(FindViewById<View>(Resource.Id.CopyDealDetails_ProgressBar), vm => vm.IsLoading)
                      .BindText(Text(Resource.Id.CopyDealDetails_SymbolTextView), vm => vm.SymbolCardViewModel.SymbolName)
                      .BindText(Text(Resource.Id.CopyDealDetails_DirectionTextView), vm => vm.SymbolCardViewModel.OpeningDirection)
                      .BindText(Text(Resource.Id.CopyDealDetails_VolumeTextView), vm => vm.VolumeCardViewModel.ClosingVolume)
                      .BindText(Text(Resource.Id.CopyDealDetails_EntryPriceTextView), vm => vm.PriceCardViewModel.EntryPrice)
                      .BindText(Text(Resource.Id.CopyDealDetails_ClosingPriceTextView), vm => vm.PriceCardViewModel.ClosingPrice)
                      .BindText(Text(Resource.Id.CopyDealDetails_OpeningTimeTextView), vm => vm.TimeCardViewModel.OpeningTime)
                      .BindText(Text(Resource.Id.CopyDealDetails_ClosingTimeTextView), vm => vm.TimeCardViewModel.ClosingTime)
                      .BindText(Text(Resource.Id.CopyDealDetails_GrossTextView), vm => vm.ResultsAndFeeCardViewModel.GrossRealizedPnL)
                      .BindText(Text(Resource.Id.CopyDealDetails_NetTextView), vm => vm.ResultsAndFeeCardViewModel.NetRealizedPnL)
                      .BindText(Text(Resource.Id.CopyDealDetails_IdTextView), vm => vm.InfoCardViewModel.DealID);
            // The lists of related deals are bound by the trade app's deal page code, not here. It
            // receives this binding set, the root view, and the path to InfoCardViewModel, the
            // same card whose DealID is bound above.
            TradeApp.History.DealDetailsView.BindOffsetLists(bindingSet, view, vm => vm.InfoCardViewModel);
        }
    }

    /// <summary>The e-mail statements: per group the accounts whose statements are sent, as check boxes.</summary>
    public class EmailStatementsView : BaseFullScreenFragment<IEmailStatementsViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_email_statements;

        private DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.CopyEmailStatements_List);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // The list's rows are produced by the check-box tree template selector, and the Groups
            // bound below supply the items it renders.
            CheckBoxTreeTemplateSelector.Use(List);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IEmailStatementsViewModel>, IEmailStatementsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.CopyEmailStatements_TitleTextView), vm => vm.Title)
                      .BindVisibility(FindViewById<View>(Resource.Id.CopyEmailStatements_ProgressBar), vm => vm.IsLoading)
                      .BindItemsSource(List, vm => vm.Groups);
        }
    }

    /// <summary>Become a strategy provider: the link to the provider's page, copy and share.</summary>
    public class BecomeStrategyProviderPageView : BaseFullScreenFragment<IBecomeStrategyProviderPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_become_provider;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IBecomeStrategyProviderPageViewModel>, IBecomeStrategyProviderPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The link is only shown as text; copying and sharing it are left to CopyCommand and
            // ShareCommand.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.CopyBecomeProvider_TitleTextView), vm => vm.Title)
                      .BindText(FindViewById<TextView>(Resource.Id.CopyBecomeProvider_LinkTextView), vm => vm.Link)
                      .BindClick(FindViewById<Button>(Resource.Id.CopyBecomeProvider_CopyButton), vm => vm.CopyCommand)
                      .BindClick(FindViewById<Button>(Resource.Id.CopyBecomeProvider_ShareButton), vm => vm.ShareCommand);
        }
    }

    /// <summary>The copy help: its page, and the button that writes to support where the broker allows it.</summary>
    public class CopyHelpView : HtmlViewerViewBase<ICopyHelpViewModel>
    {
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICopyHelpViewModel>, ICopyHelpViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Button, TitleTextView and WebView are inherited from the HTML viewer base. The
            // caption is fixed here, while the button's visibility follows ShowSendEmail.
            Button.Text = "E-mail";
            // A null Url is skipped, so the web view keeps whatever it loaded before instead of
            // being handed a null address.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindOneWay(WebView, (v, url) => { if (url != null) v.LoadUrl(url); }, vm => vm.Url)
                      .BindVisibility(Button, vm => vm.ShowSendEmail)
                      .BindClick(Button, vm => vm.SendEmailCommand);
        }
    }
}
