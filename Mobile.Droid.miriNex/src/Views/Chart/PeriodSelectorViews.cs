using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>The period selector ("All periods"): a tab for each kind of period (standard, tick, Renko, range, Heikin-Ashi).</summary>
    public class PeriodSelectorTabbedView : BaseFullScreenTabbedFragment<IPeriodSelectorTabbedViewModel>
    {
    }

    /// <summary>A tab of the period selector: its periods, a row each.</summary>
    public class PeriodSelectorTabView : TabFragment<PeriodSelectorTabViewModelBase>
    {
        protected override int LayoutId => Resource.Layout.period_selector_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<PeriodSelectorTabViewModelBase>, PeriodSelectorTabViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var list = FindViewById<DecoratedRecyclerView>(Resource.Id.PeriodSelectorTab_List);
            list.SetItemTemplateSelector(new MvxDefaultTemplateSelector(Resource.Layout.period_selector_item));
            list.SetViewHolderCreator((itemView, context) => new PeriodSelectorItemViewHolder(itemView, context));
            bindingSet.BindItemsSource(list, vm => vm.Items);
        }
    }

    /// <summary>A period: its name, selected while it is the chart's, a tap applies it; its check box makes it a favourite or not.</summary>
    public class PeriodSelectorItemViewHolder : BaseRecyclerViewHolder<IPeriodSelectorItemViewModel>
    {
        public PeriodSelectorItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IPeriodSelectorItemViewModel>, IPeriodSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var text = FindViewById<TextView>(Resource.Id.PeriodSelectorItem_Text);
            var favorite = FindViewById<CheckBox>(Resource.Id.PeriodSelectorItem_Favorite);
            bindingSet.BindText(text, vm => vm.Text)
                      .BindOneWay(text, (v, selected) => v.Selected = selected, vm => vm.IsSelected)
                      .BindClick(text, vm => vm.ApplyCommand)
                      .BindOneWay(favorite, (v, isFavorite) => v.Checked = isFavorite, vm => vm.IsFavorite)
                      .BindClick(favorite, vm => vm.ToggleIsFavoriteCommand);
        }
    }
}
