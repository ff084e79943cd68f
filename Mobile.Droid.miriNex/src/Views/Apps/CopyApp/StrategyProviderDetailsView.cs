/*
 * Builds the Android screens for one strategy provider in the copy section. These are a
 * full-screen tabbed host with a start-or-restart copying button and an action menu, an overview
 * tab, a description tab shown in a web view, and a shared helper that binds the charts card. Each
 * fragment finds its views by resource id. It calls the base CreateBindings first and then chains
 * its own bindings onto the fluent binding set. The overview tab registers the charts card's
 * period rows when its layout is created. It then passes the card's view model paths to
 * BindCopyCharts, which joins each card path with a member path into one expression rooted at the
 * tab's view model.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.CreateOrder;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp
{
    /// <summary>A strategy provider's details: its tabs (overview, description), start or restart copying, and its action menu.</summary>
    public class StrategyProviderDetailsTabbedView : BaseFullScreenTabbedFragment<IStrategyProviderDetailsTabbedViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_provider_details;

        /// <summary>
        /// Expression-bodied, so every access repeats the lookup by id instead of keeping the view.
        /// </summary>
        private Button StartButton => FindViewById<Button>(Resource.Id.CopyProviderDetails_StartButton);
        private DecoratedRecyclerView ActionMenuList => FindViewById<DecoratedRecyclerView>(Resource.Id.CopyProviderDetails_ActionMenuList);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Only configures how action menu rows look and act: each row shows Caption and
            // Subtitle and runs Command, with ">" as the last argument. The items themselves
            // arrive through the ItemsSource binding in CreateBindings.
            TextRowViewHolder<IActionMenuItemViewModel>.Use(ActionMenuList, vm => vm.Caption, vm => vm.Subtitle, vm => vm.Command, ">");
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStrategyProviderDetailsTabbedViewModel>, IStrategyProviderDetailsTabbedViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The button takes its text from StartOrRestartCopyingButtonTitle and its click and
            // enabled state from the command, so no code here picks the label. The menu list's
            // visibility follows IsActionMenuVisible.
            bindingSet.BindText(StartButton, vm => vm.StartOrRestartCopyingButtonTitle)
                      .BindClickAndEnability(StartButton, vm => vm.StartOrRestartCopyingCommand)
                      .BindVisibility(ActionMenuList, vm => vm.IsActionMenuVisible)
                      .BindItemsSource(ActionMenuList, vm => vm.ActionMenuItems);
        }
    }

    /// <summary>
    /// The overview tab of a strategy provider: its main details, fees and followers, its ROI or equity chart (what the
    /// chart would draw: its points and the last one) over the period picked, its trade statistics and its followers
    /// chart, and the way to one's own copying of it.
    /// </summary>
    public class StrategyProviderOverviewTabView : TabFragment<IStrategyProviderOverviewTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_provider_overview_tab;

        /// <summary>
        /// Shortcut for the many text views below; like the other lookups it searches the layout on
        /// each call.
        /// </summary>
        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // BindCopyCharts binds only the period list's items source, so the row holder for that
            // list has to be registered here.
            CopyChartsBindings.UsePeriodRows(View);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStrategyProviderOverviewTabViewModel>, IStrategyProviderOverviewTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Looked up once so the same button gets both the visibility and the click binding at
            // the end of the chain.
            var related = FindViewById<Button>(Resource.Id.CopyOverview_RelatedFollowerButton);
            // Suffixes are added in the setters, so a ROI of 12.5 shows "ROI 12.5%" and a fee of 2
            // shows "2%". Follower counts go through ?., so a null count sets null text instead of
            // throwing. The three month texts likewise become null while FollowersChartViewModel
            // is null, and otherwise read label then percent, such as a label and 40 giving
            // "<label> 40%".
            bindingSet.BindText(Text(Resource.Id.CopyOverview_NameTextView), vm => vm.DetailsCardViewModel.MainDetailsViewModel.StrategyProviderName)
                      .BindOneWay(Text(Resource.Id.CopyOverview_RoiTextView), (v, roi) => v.Text = $"ROI {roi}%", vm => vm.DetailsCardViewModel.MainDetailsViewModel.ProviderAllTimeTwroi)
                      .BindText(Text(Resource.Id.CopyOverview_MinInvestmentTextView), vm => vm.DetailsCardViewModel.MainDetailsViewModel.MinInvestment)
                      .BindOneWay(Text(Resource.Id.CopyOverview_ManagementFeeTextView), (v, fee) => v.Text = $"{fee}%", vm => vm.DetailsCardViewModel.MainDetailsViewModel.ManagementFeeInPercent)
                      .BindOneWay(Text(Resource.Id.CopyOverview_PerformanceFeeTextView), (v, fee) => v.Text = $"{fee}%", vm => vm.DetailsCardViewModel.MainDetailsViewModel.PerformanceFeeInPercent)
                      .BindText(Text(Resource.Id.CopyOverview_CommissionTextView), vm => vm.DetailsCardViewModel.MainDetailsViewModel.CommissionRateInUsdFormatted)
                      .BindOneWay(Text(Resource.Id.CopyOverview_ActiveFollowersTextView), (v, count) => v.Text = count?.ToString(), vm => vm.FollowersCardViewModel.ActiveFollowersCount)
                      .BindOneWay(Text(Resource.Id.CopyOverview_AllTimeFollowersTextView), (v, count) => v.Text = count?.ToString(), vm => vm.FollowersCardViewModel.AllTimeFollowersCount)
                      .BindText(Text(Resource.Id.CopyOverview_FundsTextView), vm => vm.FollowersCardViewModel.LiveFollowingFundsInUsdFormatted)
                      .BindCopyCharts(view, vm => vm.RoiCardViewModel.SelectRoiCommand, vm => vm.RoiCardViewModel.SelectEquityCommand,
                          vm => vm.RoiCardViewModel.StatisticPeriodsList, vm => vm.RoiCardViewModel.Mode, vm => vm.RoiCardViewModel.RoiChartViewModel,
                          vm => vm.RoiCardViewModel.EquityChartWithAxesViewModel, vm => vm.TradeStatisticCardViewModel.TradeStatisticViewModel,
                          vm => vm.TradeStatisticCardViewModel.ChangeStatisticPeriodCommand)
                      .BindOneWay(Text(Resource.Id.CopyCharts_Month1TextView), (v, chart) => v.Text = chart == null ? null : $"{chart.Month1FormattedLabel} {chart.Month1Percent}%", vm => vm.FollowersCardViewModel.FollowersChartViewModel)
                      .BindOneWay(Text(Resource.Id.CopyCharts_Month2TextView), (v, chart) => v.Text = chart == null ? null : $"{chart.Month2FormattedLabel} {chart.Month2Percent}%", vm => vm.FollowersCardViewModel.FollowersChartViewModel)
                      .BindOneWay(Text(Resource.Id.CopyCharts_Month3TextView), (v, chart) => v.Text = chart == null ? null : $"{chart.Month3FormattedLabel} {chart.Month3Percent}%", vm => vm.FollowersCardViewModel.FollowersChartViewModel)
                      .BindVisibility(related, vm => vm.CanNavigateToRelatedFollower)
                      .BindClick(related, vm => vm.NavigateToRelatedFollowerCommand);
        }
    }

    /// <summary>The description tab of a strategy provider: its description as a page.</summary>
    public class StrategyProviderDescriptionTabView : TabFragment<IStrategyProviderDescriptionTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_provider_description_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStrategyProviderDescriptionTabViewModel>, IStrategyProviderDescriptionTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // A null description is passed to LoadData as an empty string rather than null. The
            // value is always loaded as text/html in utf-8.
            bindingSet.BindOneWay(FindViewById<Android.Webkit.WebView>(Resource.Id.CopyDescription_WebView),
                (v, html) => v.LoadData(html ?? string.Empty, "text/html", "utf-8"), vm => vm.DescriptionAsHtml);
        }
    }

    /// <summary>
    /// The charts card (widget_copy_provider_charts) of a provider's overview and of a copying's performance tab: the ROI
    /// or equity chart (what the chart would draw: its points and the last one) over the period picked in its list, and
    /// the trade statistics over the period that its button picks.
    /// </summary>
    public static class CopyChartsBindings
    {
        /// <summary>
        /// Each period row shows Title, is marked by IsSelected and runs SelectCommand, with "Show"
        /// as the last argument. The list is searched under the given view, so this must run after
        /// the layout holding CopyCharts_PeriodsList exists.
        /// </summary>
        public static void UsePeriodRows(View view) =>
            TextRowViewHolder<IRoiPeriodViewModel>.Use(view.FindViewById<DecoratedRecyclerView>(Resource.Id.CopyCharts_PeriodsList),
                vm => vm.Title, vm => vm.IsSelected, vm => vm.SelectCommand, "Show");

        /// <summary>
        /// Adds every charts-card binding to the caller's set and returns that set, so the caller
        /// keeps chaining. All paths start at the caller's view model; roiChart, equityChart and
        /// statistic are card-level paths that Of extends to their members.
        /// </summary>
        public static BindingDescriptionSet<TOwner, TSource> BindCopyCharts<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set, View view,
            Expression<Func<TSource, IMobileCommand>> selectRoi, Expression<Func<TSource, IMobileCommand>> selectEquity,
            Expression<Func<TSource, ObservableCollection<IRoiPeriodViewModel>>> periods, Expression<Func<TSource, RoiCardMode>> mode,
            Expression<Func<TSource, IRoiChartWithAxesViewModel>> roiChart, Expression<Func<TSource, IEquityChartWithAxesViewModel>> equityChart,
            Expression<Func<TSource, ICopyTradeStatisticViewModel>> statistic, Expression<Func<TSource, IMobileCommand>> changeStatisticPeriod)
            where TOwner : class, IMvxBindingContextOwner
        {
            // Searches under the passed view rather than the fragment, so the card's views are
            // taken from whatever layout the caller hands in.
            TextView Text(int id) => view.FindViewById<TextView>(id);
            // Visits the member's body with a ParameterReplacer built from the member's parameter
            // and the card's body, then wraps the result in a lambda over the card's parameters.
            // For example, vm => vm.RoiCardViewModel.RoiChartViewModel with chart => chart.Rois
            // yields one Func<TSource, T> path ending in Rois, which the binding can follow from
            // the view model.
            Expression<Func<TSource, T>> Of<TCard, T>(Expression<Func<TSource, TCard>> card, Expression<Func<TCard, T>> member) =>
                Expression.Lambda<Func<TSource, T>>(new OrderExpiryBindings.ParameterReplacer(member.Parameters[0], card.Body).Visit(member.Body), card.Parameters);

            // Each chart text view gets two bindings: one shows it only in its own RoiCardMode and
            // sets it Gone otherwise, the other writes a summary of the points. A null or empty
            // ROI list reads "ROI chart: no points". Three points whose last value is 7.5 read
            // "ROI chart: 3 points, last <dd.MM.yyyy> 7.5%", and 7 prints as 7 because 0.## drops
            // empty decimals. Equity uses 0.00, so 1500 prints as 1500.00. The statistic button's
            // label and click come from the statistic path and changeStatisticPeriod.
            return set.BindClick(view.FindViewById<Button>(Resource.Id.CopyCharts_RoiButton), selectRoi)
                      .BindClick(view.FindViewById<Button>(Resource.Id.CopyCharts_EquityButton), selectEquity)
                      .BindItemsSource(view.FindViewById<DecoratedRecyclerView>(Resource.Id.CopyCharts_PeriodsList), periods)
                      .BindOneWay(Text(Resource.Id.CopyCharts_RoiChartTextView), (v, shown) => v.Visibility = shown == RoiCardMode.Roi ? ViewStates.Visible : ViewStates.Gone, mode)
                      .BindOneWay(Text(Resource.Id.CopyCharts_RoiChartTextView), (v, rois) => v.Text = rois == null || rois.Count == 0
                          ? "ROI chart: no points" : $"ROI chart: {rois.Count} points, last {rois[rois.Count - 1].Time:dd.MM.yyyy} {rois[rois.Count - 1].RoiValueInPercent:0.##}%",
                          Of(roiChart, chart => chart.Rois))
                      .BindOneWay(Text(Resource.Id.CopyCharts_EquityChartTextView), (v, shown) => v.Visibility = shown == RoiCardMode.Equity ? ViewStates.Visible : ViewStates.Gone, mode)
                      .BindOneWay(Text(Resource.Id.CopyCharts_EquityChartTextView), (v, equities) => v.Text = equities == null || equities.Count == 0
                          ? "Equity chart: no points" : $"Equity chart: {equities.Count} points, last {equities[equities.Count - 1].UtcTime:dd.MM.yyyy} {equities[equities.Count - 1].EquityValue:0.00}",
                          Of(equityChart, chart => chart.Equities))
                      .BindText(view.FindViewById<Button>(Resource.Id.CopyCharts_StatisticPeriodButton), Of(statistic, s => s.StatisticPeriodLabel))
                      .BindClick(view.FindViewById<Button>(Resource.Id.CopyCharts_StatisticPeriodButton), changeStatisticPeriod)
                      .BindOneWay(Text(Resource.Id.CopyCharts_NetProfitTextView), (v, profit) => v.Text = $"Net profit {profit}", Of(statistic, s => s.NetProfitFormatted))
                      .BindOneWay(Text(Resource.Id.CopyCharts_TradesTextView), (v, trades) => v.Text = $"Trades {trades}", Of(statistic, s => s.TotalTrades))
                      .BindOneWay(Text(Resource.Id.CopyCharts_ProfitFactorTextView), (v, factor) => v.Text = $"Profit factor {factor}", Of(statistic, s => s.ProfitFactorFormatted))
                      .BindOneWay(Text(Resource.Id.CopyCharts_AverageTradeTextView), (v, average) => v.Text = $"Average trade {average}", Of(statistic, s => s.AverageTradeFormatted));
        }
    }
}
