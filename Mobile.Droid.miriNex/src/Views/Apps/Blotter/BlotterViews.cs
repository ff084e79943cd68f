/*
 * Builds the events feed screen and the screens it opens. BlotterAppView fills a recycler list
 * whose template selector maps each card interface to a text_row holder. Most cards use the
 * selector's short form, trade cards use PositionActionRowViewHolder, and trade ideas use
 * TradeIdeaRowViewHolder. Every row the adapter binds reports its index to the view model. The two
 * filter screens reuse the simple_list layout with check-box tree rows. The HTML screens share one
 * base that loads markup into a WebView, hides the extra button unless a subclass shows it, and
 * lets the view model make the WebView go back. BindTradeIdeaOrder is shared by the trade idea row
 * and the order page.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Apps.Blotter.Items.AccountCreated;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.Blotter.Items.Deposit;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.Blotter.Items.Withdrawal;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.Controls.WebView;
using Mobile.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Apps.Blotter
{
    /// <summary>
    /// The events feed: its cards, newest first, the filter, the button that pulls in new events and the retry after an
    /// error. A card's row shown tells the feed how far the user has come, so older events are loaded near its end.
    /// </summary>
    public class BlotterAppView : BaseFullScreenFragment<BlotterAppViewModel>
    {
        protected override int LayoutId => Resource.Layout.blotter_app;

        private Button FilterButton => FindViewById<Button>(Resource.Id.BlotterApp_FilterButton);
        private Button ShowNewEventsButton => FindViewById<Button>(Resource.Id.BlotterApp_ShowNewEventsButton);
        private Button RetryButton => FindViewById<Button>(Resource.Id.BlotterApp_RetryButton);
        private TextView NoEventsTextView => FindViewById<TextView>(Resource.Id.BlotterApp_NoEventsTextView);
        private DecoratedRecyclerView Items => FindViewById<DecoratedRecyclerView>(Resource.Id.BlotterApp_Items);

        protected override void OnLayoutCreated()
        {
            // Trade cards use the factory form with PositionActionRowViewHolder, because their
            // button's text, visibility and command all come from the card's position action
            // rather than a fixed label; trade ideas get TradeIdeaRowViewHolder. The other cards
            // use the short form: a title, a message and, where one is given, a command with a
            // fixed button label. Message lines come from Figures and Roi. A deposit with amount
            // "100", balance "250" and an empty account and note reads "100, balance 250". A rate
            // of 0.1234 reads "ROI 12.34%" and 0.5 reads "ROI 50%". A copy-following card hides
            // its investment by passing null, which Figures drops.
            base.OnLayoutCreated();
            // A feed card as a plain row: its title and message, and its command where it has one.
            Items.SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IMarketOrderFilledItemViewModel>(Resource.Layout.text_row, (itemView, context) =>
                    new PositionActionRowViewHolder<IMarketOrderFilledItemViewModel>(itemView, context, vm => vm.Title, vm => vm.MainMessageText, vm => vm.PositionActionViewModel))
                .Row<IPendingOrderFilledItemViewModel>(Resource.Layout.text_row, (itemView, context) =>
                    new PositionActionRowViewHolder<IPendingOrderFilledItemViewModel>(itemView, context, vm => vm.Title, vm => vm.MainMessageText, vm => vm.PositionActionViewModel))
                .Row<IOrderRejectedItemViewModel>(vm => vm.Title, vm => vm.MainMessageText, vm => vm.ShowDetailsCommand, MobileStrings.NewOrder)
                .Row<IPositionClosedItemViewModel>(vm => vm.Title, vm => vm.MainMessageText, vm => vm.ActionCommand, "Details")
                .Row<IPositionModifiedItemViewModel>(Resource.Layout.text_row, (itemView, context) =>
                    new PositionActionRowViewHolder<IPositionModifiedItemViewModel>(itemView, context, vm => vm.Title, vm => vm.MainMessageText, vm => vm.PositionActionViewModel))
                .Row<IBrokerNewsItemViewModel>(vm => vm.Title, vm => vm.Summary, vm => vm.ShowDetailsCommand, "Details")
                .Row<IBrokerNewsCreateOrderItemViewModel>(Resource.Layout.text_row, (itemView, context) => new TradeIdeaRowViewHolder(itemView, context))
                .Row<IBrokerNewsAffectedSymbolsItemViewModel>(vm => vm.Title, vm => vm.Summary, vm => vm.ShowDetailsCommand, "Details")
                .Row<IDepositItemViewModel>(vm => vm.Title, vm => Figures(vm.Amount, "balance " + vm.Balance, vm.Account, vm.Note))
                .Row<IWithdrawalItemViewModel>(vm => vm.Title, vm => Figures(vm.Amount, "balance " + vm.Balance, vm.Account, vm.Note))
                .Row<IAccountCreatedItemViewModel>(vm => vm.Title, vm => vm.AccountTypeString)
                .Row<ICopyFollowingViewModel>(vm => vm.Title, vm => Figures(vm.ContentViewModel.IsCurrentInvestmentVisible ? vm.ContentViewModel.CurrentInvestment : null,
                    Roi(vm.ContentViewModel.AllTimeTwroiRate), vm.ContentViewModel.CopyTradingAccount), vm => vm.ShowDetailsCommand, "Details")
                .Row<ICopyStrategyItemViewModel>(vm => vm.Title, vm => Figures(Roi(vm.ContentViewModel.AllTimeTwroiRate), vm.ContentViewModel.MinInvestment,
                    $"fees {vm.ContentViewModel.ManagementFeeInPercent}% / {vm.ContentViewModel.PerformanceFeeInPercent}%", vm.ContentViewModel.Account), vm => vm.ShowDetailsCommand, "Details")
                .Row<ICopyFollowerStartedCreatedCopyingItemViewModel>(vm => vm.Title, vm => Figures(vm.InvestorNickname, vm.InvestmentAmount, Roi(vm.AllTimeTwroiRate),
                    vm.TotalLiveInvestedFunds), vm => vm.ShowDetailsCommand, "Details")
                .Row<ICopyFollowerAddedFundsItemViewModel>(vm => vm.Title, vm => Figures(vm.InvestorNickname, vm.AdditionalInvestment, Roi(vm.AllTimeTwroiRate),
                    vm.TotalLiveInvestedFunds), vm => vm.ShowDetailsCommand, "Details")
                .Row<ICopyFollowerWithdrewFundsItemViewModel>(vm => vm.Title, vm => Figures(vm.InvestorNickname, vm.WithdrawalAmount, Roi(vm.AllTimeTwroiRate),
                    vm.TotalLiveInvestedFunds), vm => vm.ShowDetailsCommand, "Details")
                .Row<ICopyFollowerStoppedCopyingItemViewModel>(vm => vm.Title, vm => Figures(vm.InvestorNickname, Roi(vm.AllTimeTwroiRate)), vm => vm.ShowDetailsCommand, "Details")
                .Row<ICopyPaidCommissionsBlotterItemViewModel>(vm => vm.Title, vm => Figures(vm.Description, vm.PaidAmount, vm.Account), vm => vm.NavigateToInvestmentCommand, "Details")
                .Row<ICopyReceivedCommissionsBlotterItemViewModel>(vm => vm.Title, vm => Figures(vm.Description, vm.ReceivedAmount, vm.Account), vm => vm.NavigateToStrategyCommand, "Details")
                .Row<IBlotterItemViewModel>(vm => vm.ItemType, vm => vm.TimeViewModel.Value));
            // The adapter raises ItemBound with a row's position each time it binds one, and the
            // index is stored unconditionally, so it can go down as well as up when the user
            // scrolls back.
            Items.Adapter.ItemBound += ShowItem;
            // The filter has no binding of its own: a click runs the command of the first toolbar
            // item, and with no DataContext or no toolbar items it does nothing.
            FilterButton.Click += (sender, args) =>
            {
                // The command checks on the main thread whether it can run.
                DataContext?.ToolbarItems.FirstOrDefault()?.Command.Execute();
            };
        }

        /// <summary>The card last shown (a row is bound as it comes into view; after a refresh the list starts again).</summary>
        private void ShowItem(int index)
        {
            // With no view model the index is dropped rather than stored.
            if (DataContext != null)
            {
                DataContext.LastShownItemIndex = index;
            }
        }

        /// <summary>A card's figures on one line, those it lacks left out.</summary>
        private static string Figures(params string[] figures) => string.Join(", ", figures.Where(figure => !string.IsNullOrEmpty(figure)));

        /// <summary>An all-time ROI that the card holds as a rate, in percent.</summary>
        private static string Roi(decimal rate) => $"ROI {rate * 100:0.##}%";

        protected override void Localize(View view)
        {
            base.Localize(view);
            RetryButton.Text = MobileStrings.Retry;
            FilterButton.Text = MobileStrings.Filter;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<BlotterAppViewModel>, BlotterAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The new-events button shows while HasNewEventsViewModel.Value is true, and retry is
            // enabled only while RetryCommand can run. The list and the no-events text each follow
            // their own flag, so the view model decides whether both, either or neither is
            // visible.
            bindingSet.BindVisibility(ShowNewEventsButton, vm => vm.HasNewEventsViewModel.Value)
                      .BindClick(ShowNewEventsButton, vm => vm.ShowNewEventsCommand)
                      .BindClickAndEnability(RetryButton, vm => vm.RetryCommand)
                      .BindVisibility(NoEventsTextView, vm => vm.IsNoEventsFoundTextVisible)
                      .BindVisibility(Items, vm => vm.AreItemsVisible)
                      .BindItemsSource(Items, vm => vm.Items);
        }
    }

    /// <summary>
    /// A trade card (text_row): its title and message, and its position's action (modify it, or switch to its account) as
    /// the button, with the action's text while the action is offered.
    /// </summary>
    public sealed class PositionActionRowViewHolder<TItem> : BaseRecyclerViewHolder<TItem>
    {
        /// <summary>
        /// These are paths from the card to its title, message and position action. They are kept
        /// as expressions, not delegates, so the bindings can follow each property and the action
        /// path can be extended to the action's members.
        /// </summary>
        private readonly Expression<Func<TItem, string>> _title;
        private readonly Expression<Func<TItem, string>> _message;
        private readonly Expression<Func<TItem, IPositionActionViewModel>> _action;

        public PositionActionRowViewHolder(View itemView, IMvxAndroidBindingContext context, Expression<Func<TItem, string>> title,
            Expression<Func<TItem, string>> message, Expression<Func<TItem, IPositionActionViewModel>> action) : base(itemView, context)
        {
            _title = title;
            _message = message;
            _action = action;
        }

        /// <summary>The action's member as a path from the item (vm => vm.PositionActionViewModel.Text), which the binding follows.</summary>
        private Expression<Func<TItem, TValue>> Action<TValue>(string member) =>
            Expression.Lambda<Func<TItem, TValue>>(Expression.Property(_action.Body, member), _action.Parameters);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<TItem>, TItem> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var button = FindViewById<Button>(Resource.Id.TextRow_Button);
            // The button's three bindings reuse _action: Action<TValue> appends a member to the
            // action's body and keeps its parameter, giving a lambda such as vm =>
            // vm.PositionActionViewModel.IsVisible over the same item. Keeping the parameter is
            // required, or the new lambda would refer to an unbound parameter. TValue must match
            // the member's type (string for Text, bool for IsVisible), or Expression.Lambda
            // throws.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.TextRow_Title), _title)
                      .BindText(FindViewById<TextView>(Resource.Id.TextRow_Value), _message)
                      .BindText(button, Action<string>(nameof(IPositionActionViewModel.Text)))
                      .BindVisibility(button, Action<bool>(nameof(IPositionActionViewModel.IsVisible)))
                      .BindClickAndEnability(button, Action<IMobileCommand>(nameof(IPositionActionViewModel.Command)));
        }
    }

    /// <summary>
    /// A broker's trade idea (text_row): its title and summary; the button places the idea's order, a tap on the row opens
    /// the idea's page. The card is told while it is shown, so its quotes come in while it is.
    /// </summary>
    public sealed class TradeIdeaRowViewHolder : BaseRecyclerViewHolder<IBrokerNewsCreateOrderItemViewModel>
    {
        /// <summary>
        /// The card this holder last marked as shown; when the holder is recycled, it clears the
        /// flag on the card it held before.
        /// </summary>
        private IBrokerNewsCreateOrderItemViewModel _shown;

        public TradeIdeaRowViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IBrokerNewsCreateOrderItemViewModel>, IBrokerNewsCreateOrderItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Binding the card itself (vm => vm) makes Show run whenever the holder gets a new
            // card or loses one, so the visibility flag follows the holder as rows recycle. A tap
            // anywhere on the row opens the details, while the order button handles its own
            // clicks.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.TextRow_Title), vm => vm.Title)
                      .BindText(FindViewById<TextView>(Resource.Id.TextRow_Value), vm => vm.Summary)
                      .BindTradeIdeaOrder(FindViewById<Button>(Resource.Id.TextRow_Button), vm => vm.TradeViewModel)
                      .BindClick(view, vm => vm.ShowDetailsCommand)
                      .BindOneWay(this, (v, item) => v.Show(item), vm => vm);
        }

        private void Show(IBrokerNewsCreateOrderItemViewModel item)
        {
            // The old card is cleared first, so only the card held now keeps IsInVisibleArea true.
            // Example: moving from idea A to idea B sets A false, then B true; binding A again
            // leaves A true; binding null clears A and leaves nothing held.
            if (_shown != null && _shown != item)
            {
                _shown.IsInVisibleArea = false;
            }

            _shown = item;
            if (item != null)
            {
                item.IsInVisibleArea = true;
            }
        }
    }

    /// <summary>
    /// A binding helper shared by the trade idea row and the order page, so both draw the same
    /// order button from an IBlotterTradeViewModel.
    /// </summary>
    public static class TradeIdeaBindings
    {
        /// <summary>A trade idea's order button: its side, shown while the idea has a trade panel; a tap places the order
        /// on that side through the panel, enabled while the panel can.</summary>
        public static BindingDescriptionSet<TOwner, TSource> BindTradeIdeaOrder<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            Button button, Expression<Func<TSource, IBlotterTradeViewModel>> trade) where TOwner : class, IMvxBindingContextOwner
        {
            // The display binding and the click binding read the same trade path. The click picks
            // BuySingleTapCommand or SellSingleTapCommand by the panel's side, and the button's
            // enabled state follows the command that was picked.
            return set.BindOneWay(button, (v, panel) =>
                {
                    v.Visibility = panel == null ? ViewStates.Gone : ViewStates.Visible;
                    // Any side but Buy reads Sell, and so does a missing panel, though the button
                    // is then gone.
                    v.Text = panel?.TradeSide == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;
                }, trade)
                .BindClickAndEnability(button, trade, panel => panel.TradeSide == TradeSide.Buy ? panel.BuySingleTapCommand : panel.SellSingleTapCommand);
        }
    }

    /// <summary>The feed's filter: its groups of event kinds, each a check-box tree.</summary>
    public class FilterEventsView : BaseFullScreenFragment<FilterEventsViewModel>
    {
        /// <summary>
        /// Both filter screens share the simple_list layout; the check-box tree selector set in
        /// OnLayoutCreated decides how the rows look.
        /// </summary>
        protected override int LayoutId => Resource.Layout.simple_list;

        private DecoratedRecyclerView Groups => FindViewById<DecoratedRecyclerView>(Resource.Id.SimpleList_RecyclerView);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            CheckBoxTreeTemplateSelector.Use(Groups);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<FilterEventsViewModel>, FilterEventsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindItemsSource(Groups, vm => vm.Groups);
        }
    }

    /// <summary>A filter group's own settings (broker messages, symbol aliases): the tree under "all".</summary>
    public class BlotterFilterSettingsView : BaseFullScreenFragment<IBlotterFilterSettingsViewModel>
    {
        protected override int LayoutId => Resource.Layout.simple_list;

        private DecoratedRecyclerView Groups => FindViewById<DecoratedRecyclerView>(Resource.Id.SimpleList_RecyclerView);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            CheckBoxTreeTemplateSelector.Use(Groups);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IBlotterFilterSettingsViewModel>, IBlotterFilterSettingsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The list receives a one-element array holding AllItemsGroupViewModel, so the screen
            // shows a single tree rooted at that group; a null group sets ItemsSource to null.
            bindingSet.BindOneWayNullifyOnDispose(Groups, (v, group) => v.ItemsSource = group == null ? null : new[] { group }, vm => vm.AllItemsGroupViewModel);
        }
    }

    /// <summary>A page of HTML (a broker message, a page the app shows): its title and the page.</summary>
    public abstract class HtmlViewerViewBase<TViewModel> : BaseFullScreenFragment<TViewModel> where TViewModel : class, IWebViewContainer
    {
        protected override int LayoutId => Resource.Layout.html_viewer;

        protected TextView TitleTextView => FindViewById<TextView>(Resource.Id.HtmlViewer_Title);
        protected Button Button => FindViewById<Button>(Resource.Id.HtmlViewer_Button);
        protected Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.HtmlViewer_WebView);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // The extra button is hidden by default. ShowAffectedSymbolsHtmlView shows it
            // outright, and CreateOrderHtmlView sets its visibility through BindTradeIdeaOrder.
            Button.Visibility = ViewStates.Gone;
        }

        protected void ShowHtml(string html)
        {
            // A null page is skipped, so the WebView keeps what it last loaded; any other string,
            // empty included, replaces it as UTF-8 HTML.
            if (html != null)
            {
                WebView.LoadData(html, "text/html", "utf-8");
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The view model triggers WebView.GoBack through GoBackViewInteraction.
            bindingSet.BindViewInteraction(WebView, v => v.GoBack(), vm => vm.GoBackViewInteraction);
        }
    }

    public class HtmlViewerView : HtmlViewerViewBase<HtmlViewerViewModel>
    {
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<HtmlViewerViewModel>, HtmlViewerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Html goes through ShowHtml on every change, so a null value leaves the last page in
            // place.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindOneWay(this, (v, html) => v.ShowHtml(html), vm => vm.Html);
        }
    }

    public class CreateOrderHtmlView : HtmlViewerViewBase<CreateOrderHtmlViewModel>
    {
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<CreateOrderHtmlViewModel>, CreateOrderHtmlViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The order button reuses the base's hidden button, and BindTradeIdeaOrder shows it
            // only while TradeViewModel is set.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindOneWay(this, (v, html) => v.ShowHtml(html), vm => vm.Html)
                      .BindTradeIdeaOrder(Button, vm => vm.TradeViewModel);
        }
    }

    /// <summary>A broker message about some symbols, with the button that lists them.</summary>
    public class ShowAffectedSymbolsHtmlView : HtmlViewerViewBase<ShowAffectedSymbolsHtmlViewModel>
    {
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ShowAffectedSymbolsHtmlViewModel>, ShowAffectedSymbolsHtmlViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // This screen shows the base's button unconditionally, with a fixed label, and enables
            // it only while ShowAffectedSymbolsCommand can run.
            Button.Visibility = ViewStates.Visible;
            Button.Text = "Symbols";
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindOneWay(this, (v, html) => v.ShowHtml(html), vm => vm.Html)
                      .BindClickAndEnability(Button, vm => vm.ShowAffectedSymbolsCommand);
        }
    }
}
