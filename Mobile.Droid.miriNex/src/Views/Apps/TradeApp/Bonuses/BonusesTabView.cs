/*
 * Bonuses tab: four summary texts from BonusesPageViewModel and a recycler list of bonus
 * operations bound to Items. Each row is built by BonusViewHolder, which binds one
 * IBonusViewModel's date, type, amount and note into the row's text views.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    /// <summary>The bonuses tab: total, active, ratio and converted bonus, and the bonus operations, a row each.</summary>
    public class BonusesTabView : TabFragment<IMainBonusesTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.bonuses_tab;

        private DecoratedRecyclerView BonusesRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.BonusesRecyclerView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IMainBonusesTabViewModel>, IMainBonusesTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The creator is set before Items is bound, so the first rows are already built as
            // BonusViewHolder.
            BonusesRecyclerView.SetViewHolderCreator((itemView, context) => new BonusViewHolder(itemView, context));

            bindingSet.BindText(FindViewById<TextView>(Resource.Id.BonusesTotalTextView), vm => vm.BonusesPageViewModel.TotalBonus)
                      .BindText(FindViewById<TextView>(Resource.Id.BonusesActiveTextView), vm => vm.BonusesPageViewModel.ActiveBonus)
                      .BindText(FindViewById<TextView>(Resource.Id.BonusesRatioTextView), vm => vm.BonusesPageViewModel.Ratio)
                      .BindText(FindViewById<TextView>(Resource.Id.BonusesConvertedTextView), vm => vm.BonusesPageViewModel.Converted)
                      .BindItemsSource(BonusesRecyclerView, vm => vm.Items);
        }
    }

    /// <summary>A bonus operation: date, type, amount and note.</summary>
    public class BonusViewHolder : BaseRecyclerViewHolder<IBonusViewModel>
    {
        /// <summary>
        /// Construction is left entirely to the base holder. The bindings come from CreateBindings
        /// below.
        /// </summary>
        public BonusViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IBonusViewModel>, IBonusViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The date binds to Date.Value, and a null value there leaves the text empty. Type is
            // written through ToString with no null check.
            bindingSet.BindOneWay(FindViewById<TextView>(Resource.Id.BonusDateTextView), (v, date) => v.Text = date?.ToString(), vm => vm.Date.Value)
                      .BindOneWay(FindViewById<TextView>(Resource.Id.BonusTypeTextView), (v, type) => v.Text = type.ToString(), vm => vm.Type)
                      .BindText(FindViewById<TextView>(Resource.Id.BonusAmountTextView), vm => vm.AmountText)
                      .BindText(FindViewById<TextView>(Resource.Id.BonusNoteTextView), vm => vm.ExternalNote);
        }
    }
}
