/*
 * Shows the economic news timeline as one recycler list mixing day headers and event rows, and a
 * details screen for a single event. The timeline fragment installs a template selector that picks
 * a layout and view holder for each item. It gives every event holder a callback, and tapping an
 * event row calls it with that row's current item. The callback writes the item's position in the
 * view model's Items into SelectedEventIndex. The details fragment binds one event's fields and
 * renders its HTML description in a WebView.
 */
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using AndroidRecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    /// <summary>The news timeline: day headers and economic events; a tap on an event selects it, which opens its details.</summary>
    public class NewsTimelineView : BaseFullScreenFragment<INewsTimelineViewModel>
    {
        protected override int LayoutId => Resource.Layout.news_timeline;

        /// <summary>
        /// Each read of this property looks the view up by id again rather than storing it.
        /// </summary>
        private DecoratedRecyclerView NewsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.NewsTimelineRecyclerView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<INewsTimelineViewModel>, INewsTimelineViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The index is found by copying Items into a list and calling IndexOf, so it counts
            // header rows too, and an item not in the list gives -1. For example, with Items
            // holding a header, an event and an event, tapping the second event sets
            // SelectedEventIndex to 2.
            NewsRecyclerView.SetItemTemplateSelector(new NewsTemplateSelector(item => DataContext.SelectedEventIndex = DataContext.Items.ToList().IndexOf(item)));
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.NewsTimelineTitleTextView), vm => vm.Title)
                      .BindVisibility(FindViewById<TextView>(Resource.Id.NewsTimelineNoEventsTextView), vm => vm.ShowNoEvents)
                      .BindItemsSource(NewsRecyclerView, vm => vm.Items);
        }

        /// <summary>A header row for each day, an event row for each event.</summary>
        private sealed class NewsTemplateSelector : IViewHolderTemplateSelector
        {
            /// <summary>
            /// View type codes given to the recycler. GetItemLayoutId and CreateViewHolder treat
            /// any code other than HeaderViewType as an event.
            /// </summary>
            private const int EventViewType = 0;
            private const int HeaderViewType = 1;
            private readonly Action<INewsInfoViewModel> _select;

            public NewsTemplateSelector(Action<INewsInfoViewModel> select)
            {
                _select = select;
            }

            /// <summary>
            /// Layout for event rows only; header rows always use news_header_item, whatever this
            /// is set to.
            /// </summary>
            public int ItemTemplateId { get; set; } = Resource.Layout.news_item;

            /// <summary>
            /// Items implementing IHeaderNewsInfoViewModel are headers; everything else, including
            /// null, is treated as an event.
            /// </summary>
            public int GetItemViewType(object forItemObject) => forItemObject is IHeaderNewsInfoViewModel ? HeaderViewType : EventViewType;

            public int GetItemLayoutId(int fromViewType) => fromViewType == HeaderViewType ? Resource.Layout.news_header_item : ItemTemplateId;

            /// <summary>
            /// Only event holders receive the select callback, so header rows do nothing on tap.
            /// </summary>
            public AndroidRecyclerView.ViewHolder CreateViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType) =>
                viewType == HeaderViewType ? new NewsHeaderViewHolder(itemView, context) : new NewsItemViewHolder(itemView, context, _select);
        }
    }

    /// <summary>A day's header in the news timeline.</summary>
    public class NewsHeaderViewHolder : BaseRecyclerViewHolder<IHeaderNewsInfoViewModel>
    {
        public NewsHeaderViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IHeaderNewsInfoViewModel>, IHeaderNewsInfoViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.NewsHeaderTitleTextView), vm => vm.Title);
        }
    }

    /// <summary>An economic event: time, currency, name and volatility; a tap selects it.</summary>
    public class NewsItemViewHolder : BaseRecyclerViewHolder<INewsInfoViewModel>
    {
        public NewsItemViewHolder(View itemView, IMvxAndroidBindingContext context, Action<INewsInfoViewModel> select) : base(itemView, context)
        {
            // DataContext is read when the tap happens, so a recycled holder reports the item it
            // is bound to now, not the one it was first created for.
            itemView.Click += (sender, args) => select(DataContext);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<INewsInfoViewModel>, INewsInfoViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.NewsItemTimeTextView), vm => vm.UserDateTimeString)
                      .BindText(FindViewById<TextView>(Resource.Id.NewsItemCurrencyTextView), vm => vm.Currency)
                      .BindText(FindViewById<TextView>(Resource.Id.NewsItemNameTextView), vm => vm.Name)
                      .BindOneWay(FindViewById<TextView>(Resource.Id.NewsItemVolatilityTextView), (v, volatility) => v.Text = volatility.ToString(), vm => vm.Volatility);
        }
    }

    /// <summary>An economic event's details: when, currency, name, description and the actual, consensus and previous results.</summary>
    public class NewsDetailsView : BaseFullScreenFragment<INewsDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.news_details;

        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<INewsDetailsViewModel>, INewsDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The progress bar's visibility follows IsLoading. The description goes into the
            // WebView through LoadData as HTML in UTF-8, and a null description becomes an empty
            // string, so LoadData always gets a string.
            bindingSet.BindVisibility(FindViewById<View>(Resource.Id.NewsDetailsProgressBar), vm => vm.IsLoading)
                      .BindText(Text(Resource.Id.NewsDetailsTimeTextView), vm => vm.NewsInfoViewModel.UserDateTimeString)
                      .BindText(Text(Resource.Id.NewsDetailsCurrencyTextView), vm => vm.NewsInfoViewModel.Currency)
                      .BindText(Text(Resource.Id.NewsDetailsNameTextView), vm => vm.NewsInfoViewModel.Name)
                      .BindOneWay(FindViewById<Android.Webkit.WebView>(Resource.Id.NewsDetailsDescriptionWebView),
                          (v, html) => v.LoadData(html ?? string.Empty, "text/html", "utf-8"), vm => vm.NewsInfoViewModel.HtmlDescription)
                      .BindText(Text(Resource.Id.NewsDetailsActualTextView), vm => vm.NewsInfoViewModel.ActualResultString)
                      .BindText(Text(Resource.Id.NewsDetailsConsensusTextView), vm => vm.NewsInfoViewModel.ConsensusResultString)
                      .BindText(Text(Resource.Id.NewsDetailsPreviousTextView), vm => vm.NewsInfoViewModel.PreviousResultString);
        }
    }
}
