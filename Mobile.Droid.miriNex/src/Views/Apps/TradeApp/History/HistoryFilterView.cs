/*
 * Binds the history filter screen. The sort field, the sort order and the period each appear on a
 * button as ToDisplayName text, and each button runs its choose command. The From and To dates are
 * bound two-way through the same DateTextConverter that the order expiry uses. Both date boxes
 * show only while IsCustomPeriodControlsAvailable is true. Reset shows only while the filter is
 * not in its default state.
 */
using System;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    /// <summary>The history filter: sort by, sort order and period, each chosen from a list, the custom dates (typed as year-month-day, as the order expiry's date; a From after To shows the validator's error) and reset.</summary>
    public class HistoryFilterView : BaseFullScreenFragment<IHistoryFilterViewModel>
    {
        protected override int LayoutId => Resource.Layout.history_filter;

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.HistoryFilterTitleTextView);
        /// <summary>
        /// The button properties below each look up their view again on every access.
        /// </summary>
        private Button SortByButton => FindViewById<Button>(Resource.Id.HistoryFilterSortByButton);
        private Button SortTypeButton => FindViewById<Button>(Resource.Id.HistoryFilterSortTypeButton);
        private Button PeriodButton => FindViewById<Button>(Resource.Id.HistoryFilterPeriodButton);
        private EditText FromEditText => FindViewById<EditText>(Resource.Id.HistoryFilterFromTextView);
        private EditText ToEditText => FindViewById<EditText>(Resource.Id.HistoryFilterToTextView);
        private Button ResetButton => FindViewById<Button>(Resource.Id.HistoryFilterResetButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IHistoryFilterViewModel>, IHistoryFilterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each choice button is one-way, so its text changes only when the view model's value
            // changes, and its click and enabled state both go through the command. Only From
            // shows an error, read from Errors["FromDate"]. A null Errors or an empty message sets
            // Error to null, which clears the box's error. ToDate has no error binding of its own.
            // Reset uses inverted visibility, so it is hidden exactly while IsInDefaultState is
            // true.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindOneWay(SortByButton, (v, sortBy) => v.Text = sortBy.ToDisplayName(), vm => vm.SortBy)
                      .BindClickAndEnability(SortByButton, vm => vm.ChooseSortByCommand)
                      .BindOneWay(SortTypeButton, (v, type) => v.Text = type.ToDisplayName(), vm => vm.SortingType)
                      .BindClickAndEnability(SortTypeButton, vm => vm.ChooseTypeCommand)
                      .BindOneWay(PeriodButton, (v, period) => v.Text = period.ToDisplayName(), vm => vm.Period)
                      .BindClickAndEnability(PeriodButton, vm => vm.ChoosePeriodCommand)
                      .BindProperty(FromEditText, v => v.Text, vm => vm.FromDate, BindingMode.TwoWay, OrderExpiryBindings.DateTextConverter.Instance)
                      .BindOneWay(FromEditText, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["FromDate"]) ? null : errors["FromDate"], vm => vm.Errors)
                      .BindProperty(ToEditText, v => v.Text, vm => vm.ToDate, BindingMode.TwoWay, OrderExpiryBindings.DateTextConverter.Instance)
                      .BindVisibility(FromEditText, vm => vm.IsCustomPeriodControlsAvailable)
                      .BindVisibility(ToEditText, vm => vm.IsCustomPeriodControlsAvailable)
                      .BindInvertedVisibility(ResetButton, vm => vm.IsInDefaultState)
                      .BindClick(ResetButton, vm => vm.ResetDefaultCommand);
        }
    }
}
