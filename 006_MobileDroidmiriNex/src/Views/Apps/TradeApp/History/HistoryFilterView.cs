using System;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    /// <summary>The history filter: sort by, sort order and period, each chosen from a list, the custom dates and reset.</summary>
    public class HistoryFilterView : BaseFullScreenFragment<IHistoryFilterViewModel>
    {
        protected override int LayoutId => Resource.Layout.history_filter;

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.HistoryFilterTitleTextView);
        private Button SortByButton => FindViewById<Button>(Resource.Id.HistoryFilterSortByButton);
        private Button SortTypeButton => FindViewById<Button>(Resource.Id.HistoryFilterSortTypeButton);
        private Button PeriodButton => FindViewById<Button>(Resource.Id.HistoryFilterPeriodButton);
        private TextView FromTextView => FindViewById<TextView>(Resource.Id.HistoryFilterFromTextView);
        private TextView ToTextView => FindViewById<TextView>(Resource.Id.HistoryFilterToTextView);
        private Button ResetButton => FindViewById<Button>(Resource.Id.HistoryFilterResetButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IHistoryFilterViewModel>, IHistoryFilterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindOneWay(SortByButton, (v, sortBy) => v.Text = sortBy.ToDisplayName(), vm => vm.SortBy)
                      .BindClickAndEnability(SortByButton, vm => vm.ChooseSortByCommand)
                      .BindOneWay(SortTypeButton, (v, type) => v.Text = type.ToDisplayName(), vm => vm.SortingType)
                      .BindClickAndEnability(SortTypeButton, vm => vm.ChooseTypeCommand)
                      .BindOneWay(PeriodButton, (v, period) => v.Text = period.ToDisplayName(), vm => vm.Period)
                      .BindClickAndEnability(PeriodButton, vm => vm.ChoosePeriodCommand)
                      .BindOneWay(FromTextView, (v, date) => v.Text = date.ToShortDateString(), vm => vm.FromDate)
                      .BindOneWay(ToTextView, (v, date) => v.Text = date.ToShortDateString(), vm => vm.ToDate)
                      .BindVisibility(FromTextView, vm => vm.IsCustomPeriodControlsAvailable)
                      .BindVisibility(ToTextView, vm => vm.IsCustomPeriodControlsAvailable)
                      .BindInvertedVisibility(ResetButton, vm => vm.IsInDefaultState)
                      .BindClick(ResetButton, vm => vm.ResetDefaultCommand);
        }
    }
}
