/*
 * A dialog lists favorite chart frame periods in a recycler view, with a button that opens the
 * full period selector, and it closes on a touch outside. Each row is a
 * ShowFavoriteChartFramePeriodsDialogFragmentItemHolder, created through the view holder creator
 * set on the recycler before its ItemsSource is bound to the view model's Items. The holder binds
 * one TextView per item. Its title text, bold style and Selected state follow the item, and a tap
 * runs the item's ClickCommand.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Chart;
using Android.Widget;
using Mobile.LocalizedStrings;
using RecyclerView = Mobile.Droid.miriNex.Views.Controls.RecyclerView.DecoratedRecyclerView;
using Android.OS;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public sealed class ShowFavoriteChartFramePeriodsDialogFragment : BaseDialogFragment<IShowFavoriteChartFramePeriodsDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_dlg_fav_chart_timeframes_list;
        protected override bool IsTouchOutsideCancelable { get; } = true;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IShowFavoriteChartFramePeriodsDialogFragmentViewModel>, IShowFavoriteChartFramePeriodsDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // setup recyclerview
            RecyclerView.SetViewHolderCreator((ItemView, context) => new ShowFavoriteChartFramePeriodsDialogFragmentItemHolder(ItemView, context));
            // The holder creator is registered first, ahead of the ItemsSource binding that fills
            // the list.
            bindingSet.BindProperty(RecyclerView, x => x.ItemsSource, vm => vm.Items);

            bindingSet
                .BindClickAndEnability(
                    AllPeriodsButton,
                    (Expression<Func<IShowFavoriteChartFramePeriodsDialogFragmentViewModel, IMobileCommand>>)(vm => vm.NavigateToTabbedPeriodSelector));

            // Binds the fragment's own TouchedOutside target to CloseCommand, so a touch outside
            // the dialog, allowed by IsTouchOutsideCancelable, goes through the view model's close
            // command.
            bindingSet.Bind(this).For(nameof(TouchedOutside)).To((Expression<Func<IShowFavoriteChartFramePeriodsDialogFragmentViewModel, IMobileCommand>>)(vm => vm.CloseCommand));
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The title and button texts come from MobileStrings and are set after the base
            // localization.
            Title.Text = MobileStrings.SelectTimeFrameDialog_SelectPeriod;
            AllPeriodsButton.Text = MobileStrings.AllPeriods;
        }

        private RecyclerView RecyclerView => FindViewById<RecyclerView>(Resource.Id.rvChartFramePeriods);

        private TextView Title => FindViewById<TextView>(Resource.Id.tvTitle);

        private MaterialButton AllPeriodsButton => FindViewById<MaterialButton>(Resource.Id.btAllPeriods);
    }

    /// <summary>
    /// Row holder for the favorites list; the dialog creates one per item through the recycler's
    /// holder creator.
    /// </summary>
    public class ShowFavoriteChartFramePeriodsDialogFragmentItemHolder : BaseRecyclerViewHolder<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>
    {
        public ShowFavoriteChartFramePeriodsDialogFragmentItemHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>, IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // IsSelected drives the same TextView three times: bold text, a one-way setter of
            // Selected, and a property binding on Selected.
            bindingSet
               .BindText(Title, (Expression<Func<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel, string>>)(x => x.Title))
               .BindTrueToBold(Title, (Expression<Func<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel, bool>>)(x => x.IsSelected))
               .BindClickAndEnability(Title, (Expression<Func<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel, IMobileCommand>>)(x => x.ClickCommand))
               .BindOneWay(Title, (v, value) => v.Selected = value, (Expression<Func<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel, bool>>)(x => x.IsSelected))
               .BindProperty(Title, (Expression<Func<TextView, bool>>)(x => x.Selected), (Expression<Func<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel, bool>>)(x => x.IsSelected));
        }

        private TextView Title => FindViewById<TextView>(Resource.Id.tvChartFramePeriodName);
    }
}
