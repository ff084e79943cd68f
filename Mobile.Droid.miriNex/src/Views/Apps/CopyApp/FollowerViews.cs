/*
 * Pages for managing one copying: its details screen with tabs and actions; its performance,
 * positions and history tabs; and the pages that add funds, remove funds, set the equity
 * stop-loss, stop it and restart it. Every view inflates its layout and looks up widgets by id on
 * each access. Fixed texts and list row templates are set in OnLayoutCreated, and bindings to the
 * view model are made in CreateBindings after the base call. The money pages share one pattern: a
 * two-way amount field through DecimalToStringConverter, its errors on the field via BindError,
 * and an action button whose click and enabled state come from one command.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;
using Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory;
using Mobile.ViewModels.Apps.CopyApp.Positions;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp
{
    /// <summary>
    /// A copying's details: its tabs (performance, positions, history), the default action and the action menu (add and
    /// remove funds, equity stop-loss, stop, restart).
    /// </summary>
    public class FollowerDetailsView : BaseFullScreenTabbedFragment<IFollowerDetailsViewModel>
    {
        /// <summary>
        /// The tab handling is inherited from the tabbed base; this class only adds the warning,
        /// the default action and the action menu on top.
        /// </summary>
        protected override int LayoutId => Resource.Layout.copy_follower_details;

        private TextView WarningTextView => FindViewById<TextView>(Resource.Id.CopyFollowerDetails_WarningTextView);
        private Button DefaultActionButton => FindViewById<Button>(Resource.Id.CopyFollowerDetails_DefaultActionButton);
        private DecoratedRecyclerView ActionMenuList => FindViewById<DecoratedRecyclerView>(Resource.Id.CopyFollowerDetails_ActionMenuList);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Fixed text. IsWarningVisible decides whether it shows, and a tap on it runs the
            // confirmation command.
            WarningTextView.Text = "Confirmation required";
            // Each action row shows the item's caption and subtitle, and its ">" button runs that
            // item's own command, so this view does not depend on which actions exist.
            TextRowViewHolder<IActionMenuItemViewModel>.Use(ActionMenuList, vm => vm.Caption, vm => vm.Subtitle, vm => vm.Command, ">");
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The default action button and the action menu are shown independently. The menu
            // lists only VisibleActionMenuItems, so the view model decides which actions appear.
            bindingSet.BindVisibility(WarningTextView, vm => vm.IsWarningVisible)
                      .BindClick(WarningTextView, vm => vm.ConfirmationRequiredForInteractWithStrategiesCommand)
                      .BindText(DefaultActionButton, vm => vm.DefaultActionButtonTitle)
                      .BindVisibility(DefaultActionButton, vm => vm.DefaultActionButtonVisible)
                      .BindClickAndEnability(DefaultActionButton, vm => vm.DefaultActionButtonCommand)
                      .BindVisibility(ActionMenuList, vm => vm.IsActionMenuButtonVisible)
                      .BindItemsSource(ActionMenuList, vm => vm.VisibleActionMenuItems);
        }
    }

    /// <summary>
    /// The performance tab of a copying: account, status, equity, equity stop-loss, ROI, leverage, its ROI or equity chart
    /// and trade statistics (as a provider's overview shows them), and the strategy.
    /// </summary>
    public class FollowerPerformanceTabView : TabFragment<IFollowerPerformanceTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_follower_performance_tab;

        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Uses the fragment's View property as the root for the shared chart card's period
            // rows.
            CopyChartsBindings.UsePeriodRows(View);
            // The card's followers chart is a provider's; a copying has none.
            foreach (var month in new[] { Resource.Id.CopyCharts_Month1TextView, Resource.Id.CopyCharts_Month2TextView, Resource.Id.CopyCharts_Month3TextView })
            {
                // Gone rather than invisible, so the hidden month labels take up no room in the
                // card.
                Text(month).Visibility = ViewStates.Gone;
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IFollowerPerformanceTabViewModel>, IFollowerPerformanceTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Looked up once because both its visibility and its click are bound.
            var provider = FindViewById<Button>(Resource.Id.CopyPerformance_ProviderButton);
            // Login is shown with its ToString. ROI and leverage are formatted here and cleared
            // when null: an ROI of 8 gives "ROI 8%", and a leverage of 100 gives "1:100".
            // BindCopyCharts wires the shared chart card to the ROI card's commands, periods, mode
            // and charts, and to the trade statistic card and its period command. The provider
            // button shows only while CanNavigateToRelatedStrategyProvider is true.
            bindingSet.BindOneWay(Text(Resource.Id.CopyPerformance_LoginTextView), (v, login) => v.Text = login.ToString(), vm => vm.GeneralCardViewModel.TraderLogin)
                      .BindText(Text(Resource.Id.CopyPerformance_StatusTextView), vm => vm.GeneralCardViewModel.FollowerStatusDescription)
                      .BindText(Text(Resource.Id.CopyPerformance_EquityTextView), vm => vm.GeneralCardViewModel.Equity)
                      .BindText(Text(Resource.Id.CopyPerformance_EquityStopLossTextView), vm => vm.GeneralCardViewModel.EquityStopLoss)
                      .BindOneWay(Text(Resource.Id.CopyPerformance_RoiTextView), (v, roi) => v.Text = roi == null ? null : $"ROI {roi}%", vm => vm.GeneralCardViewModel.AllTimeRoi)
                      .BindOneWay(Text(Resource.Id.CopyPerformance_LeverageTextView), (v, leverage) => v.Text = leverage == null ? null : $"1:{leverage}", vm => vm.GeneralCardViewModel.Leverage)
                      .BindCopyCharts(view, vm => vm.RoiCardViewModel.SelectRoiCommand, vm => vm.RoiCardViewModel.SelectEquityCommand,
                          vm => vm.RoiCardViewModel.StatisticPeriodsList, vm => vm.RoiCardViewModel.Mode, vm => vm.RoiCardViewModel.RoiChartViewModel,
                          vm => vm.RoiCardViewModel.EquityChartWithAxesViewModel, vm => vm.TradeStatisticCardViewModel.TradeStatisticViewModel,
                          vm => vm.TradeStatisticCardViewModel.ChangeStatisticPeriodCommand)
                      .BindVisibility(provider, vm => vm.CanNavigateToRelatedStrategyProvider)
                      .BindClick(provider, vm => vm.NavigateToRelatedStrategyProviderCommand);
        }
    }

    /// <summary>The open positions of a copying (a tap opens one) and the button that loads more.</summary>
    public class CopyPositionsTabView : TabFragment<ICopyPositionsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_positions_tab;

        private DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.CopyPositions_List);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Each row shows the symbol and profit, and its "Details" button runs that position's
            // ShowDetailsCommand.
            TextRowViewHolder<ICIdPositionViewModel>.Use(List, vm => vm.SymbolName, vm => vm.Profit, vm => vm.ShowDetailsCommand, "Details");
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICopyPositionsTabViewModel>, ICopyPositionsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Load more is clicked and enabled through LoadMoreCommand; this view only forwards
            // the click, and the rows come from Positions.
            bindingSet.BindItemsSource(List, vm => vm.Positions)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.CopyPositions_LoadMoreButton), vm => vm.LoadMoreCommand);
        }
    }

    /// <summary>The closed deals of a copying (a tap opens one) and their realized P&amp;L.</summary>
    public class CopyDealsHistoryTabView : TabFragment<ICopyDealsHistoryTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_deals_history_tab;

        private DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.CopyDeals_List);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Each row shows the symbol and net P&L, and its "Details" button runs that deal's
            // ShowDetailsCommand.
            TextRowViewHolder<ICopyDealViewModel>.Use(List, vm => vm.SymbolName, vm => vm.NetPL, vm => vm.ShowDetailsCommand, "Details");
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICopyDealsHistoryTabViewModel>, ICopyDealsHistoryTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The realized total is read through RealizedPL.Value and shown with its ToString. The
            // progress bar follows the loading status view model.
            bindingSet.BindOneWay(FindViewById<TextView>(Resource.Id.CopyDeals_RealizedTextView), (v, pnl) => v.Text = pnl.ToString(), vm => vm.RealizedPL.Value)
                      .BindVisibility(FindViewById<View>(Resource.Id.CopyDeals_ProgressBar), vm => vm.LoadingStatusViewModel.IsLoading)
                      .BindItemsSource(List, vm => vm.Items);
        }
    }

    /// <summary>Adds funds to a copying: the account, what is available, the equity, the amount (its errors on the field) and the button.</summary>
    public class AddFundsView : BaseFullScreenFragment<IAddFundsViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_add_funds;

        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IAddFundsViewModel>, IAddFundsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Locals, because each of these widgets takes more than one binding.
            var account = FindViewById<Button>(Resource.Id.CopyAddFunds_AccountButton);
            var amount = FindViewById<EditText>(Resource.Id.CopyAddFunds_AmountEditText);
            // The account button shows and changes the selected account, and available funds,
            // equity and currency are texts the view model formats. Amount is two-way through
            // DecimalToStringConverter, with its errors shown on the field. The add button runs
            // AddFundsCommand and is enabled as that command allows.
            bindingSet.BindText(Text(Resource.Id.CopyAddFunds_ProviderTextView), vm => vm.StrategyProviderTitleViewModel.Title)
                      .BindText(account, vm => vm.AccountSelectorViewModel.SelectedAccount.Title)
                      .BindClick(account, vm => vm.AccountSelectorViewModel.SelectAccountCommand)
                      .BindText(Text(Resource.Id.CopyAddFunds_AvailableTextView), vm => vm.AvailableFundsString)
                      .BindText(Text(Resource.Id.CopyAddFunds_EquityTextView), vm => vm.FormattedEquityViewModel.Value)
                      .BindText(Text(Resource.Id.CopyAddFunds_CurrencyTextView), vm => vm.CurrencyNameViewModel.Value)
                      .BindProperty(amount, v => v.Text, vm => vm.Amount, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindError(amount, vm => vm.Amount)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.CopyAddFunds_AddButton), vm => vm.AddFundsCommand);
        }
    }

    /// <summary>Removes funds from a copying: what may be removed, the equity, the fees, the amount (its errors on the field) and the button.</summary>
    public class RemoveFundsView : BaseFullScreenFragment<IRemoveFundsViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_remove_funds;

        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IRemoveFundsViewModel>, IRemoveFundsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var amount = FindViewById<EditText>(Resource.Id.CopyRemoveFunds_AmountEditText);
            // Same pattern as adding funds but without an account choice: it shows the amount
            // available to remove and both fees, and the remove button follows RemoveFundsCommand.
            bindingSet.BindText(Text(Resource.Id.CopyRemoveFunds_ProviderTextView), vm => vm.StrategyProviderTitleViewModel.Title)
                      .BindText(Text(Resource.Id.CopyRemoveFunds_AvailableTextView), vm => vm.AvailableToRemoveString)
                      .BindText(Text(Resource.Id.CopyRemoveFunds_EquityTextView), vm => vm.FormattedEquityViewModel.Value)
                      .BindText(Text(Resource.Id.CopyRemoveFunds_PerformanceFeeTextView), vm => vm.PerformanceFeeString)
                      .BindText(Text(Resource.Id.CopyRemoveFunds_ManagementFeeTextView), vm => vm.ManagementFeeString)
                      .BindText(Text(Resource.Id.CopyRemoveFunds_CurrencyTextView), vm => vm.CurrencyNameViewModel.Value)
                      .BindProperty(amount, v => v.Text, vm => vm.Amount, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindError(amount, vm => vm.Amount)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.CopyRemoveFunds_RemoveButton), vm => vm.RemoveFundsCommand);
        }
    }

    /// <summary>Sets a copying's equity stop-loss: the allowed range, the level (its errors on the field) and apply.</summary>
    public class SetEquityStopLossView : BaseFullScreenFragment<ISetEquityStopLossViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_set_equity_stop_loss;

        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ISetEquityStopLossViewModel>, ISetEquityStopLossViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var level = FindViewById<EditText>(Resource.Id.CopyEquityStopLoss_LevelEditText);
            // Minimum and maximum use their ToString and are cleared when null; a minimum of 500
            // shows "500". The level field is two-way through DecimalToStringConverter and shows
            // its errors, and apply follows ApplyCommand.
            bindingSet.BindText(Text(Resource.Id.CopyEquityStopLoss_TitleTextView), vm => vm.Title)
                      .BindOneWay(Text(Resource.Id.CopyEquityStopLoss_MinTextView), (v, min) => v.Text = min?.ToString(), vm => vm.MinEquityStopLoss)
                      .BindOneWay(Text(Resource.Id.CopyEquityStopLoss_MaxTextView), (v, max) => v.Text = max?.ToString(), vm => vm.MaxEquityStopLoss)
                      .BindText(Text(Resource.Id.CopyEquityStopLoss_CurrencyTextView), vm => vm.CurrencyNameViewModel.Value)
                      .BindProperty(level, v => v.Text, vm => vm.EquityLevel, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindError(level, vm => vm.EquityLevel)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.CopyEquityStopLoss_ApplyButton), vm => vm.ApplyCommand);
        }
    }

    /// <summary>Stops a copying: the equity returned, the fees, the stop-loss warning and the button.</summary>
    public class StopCopyingView : BaseFullScreenFragment<IStopCopyingViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_stop_copying;

        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Fixed text; IsWarningMessageDeactivateStopLossVisible decides whether it shows.
            Text(Resource.Id.CopyStop_WarningTextView).Text = "The equity stop-loss will be deactivated";
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStopCopyingViewModel>, IStopCopyingViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // All amounts are strings already formatted by the view model, and the stop button's
            // click and enabled state follow StopCopyingCommand.
            bindingSet.BindText(Text(Resource.Id.CopyStop_ProviderTextView), vm => vm.StrategyProviderTitleViewModel.Title)
                      .BindText(Text(Resource.Id.CopyStop_EquityTextView), vm => vm.EquityString)
                      .BindText(Text(Resource.Id.CopyStop_PerformanceFeeTextView), vm => vm.PerformanceFeeString)
                      .BindText(Text(Resource.Id.CopyStop_ManagementFeeTextView), vm => vm.ManagementFeeString)
                      .BindVisibility(Text(Resource.Id.CopyStop_WarningTextView), vm => vm.IsWarningMessageDeactivateStopLossVisible)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.CopyStop_StopButton), vm => vm.StopCopyingCommand);
        }
    }

    /// <summary>Restarts a stopped copying: the account, what is available, the amount (its errors on the field), warnings, errors and the button.</summary>
    public class RestartCopyingView : BaseFullScreenFragment<IRestartCopyingViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_restart_copying;

        private TextView Text(int id) => FindViewById<TextView>(id);
        private DecoratedRecyclerView WarningsList => FindViewById<DecoratedRecyclerView>(Resource.Id.CopyRestart_WarningsList);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Warnings are one-text rows showing each item's Message; errors on this page are a
            // single text, not a list.
            TextRowViewHolder<IWarningViewModel>.Use(WarningsList, vm => vm.Message);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var account = FindViewById<Button>(Resource.Id.CopyRestart_AccountButton);
            var amount = FindViewById<EditText>(Resource.Id.CopyRestart_AmountEditText);
            // Like starting a copy: account button, available funds, equity and a two-way amount
            // with its errors on the field, then the warnings list, the error text, and the
            // restart button following RestartCopyingCommand.
            bindingSet.BindText(Text(Resource.Id.CopyRestart_ProviderTextView), vm => vm.StrategyProviderTitleViewModel.Title)
                      .BindText(account, vm => vm.AccountSelectorViewModel.SelectedAccount.Title)
                      .BindClick(account, vm => vm.AccountSelectorViewModel.SelectAccountCommand)
                      .BindText(Text(Resource.Id.CopyRestart_AvailableTextView), vm => vm.AvailableFundsString)
                      .BindText(Text(Resource.Id.CopyRestart_EquityTextView), vm => vm.FormattedEquityViewModel.Value)
                      .BindProperty(amount, v => v.Text, vm => vm.Amount, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindError(amount, vm => vm.Amount)
                      .BindItemsSource(WarningsList, vm => vm.WarningsViewModel.WarningViewModels)
                      .BindText(Text(Resource.Id.CopyRestart_ErrorTextView), vm => vm.ErrorsViewModel.ErrorText)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.CopyRestart_RestartButton), vm => vm.RestartCopyingCommand);
        }
    }
}
