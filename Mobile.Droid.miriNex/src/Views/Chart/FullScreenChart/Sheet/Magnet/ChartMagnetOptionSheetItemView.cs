/*
 * A row of the chart options sheet for the magnet. Its title is a fixed localized string. Its
 * check box follows the view model's CurrentMagnetType: it is checked for any type except Disabled
 * and is labelled with the type's name. A tap anywhere on the row runs ClickCommand, and any
 * change this makes to CurrentMagnetType reaches the check box through the one-way bindings.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Magnet
{
    /// <summary>The magnet option: its name and current strength; a tap moves to the next strength.</summary>
    [Register("mirinex.ChartMagnetOptionSheetItemView")]
    public class ChartMagnetOptionSheetItemView : BindableConstraintView<ChartMagnetOptionSheetItemView, IChartMagnetOptionSheetItemViewModel>
    {
        public ChartMagnetOptionSheetItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.chart_options_sheet_item;

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.ChartOptionsSheetItem_Title);

        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.ChartOptionsSheetItem_CheckBox);

        protected override void Localize()
        {
            base.Localize();
            // The title is set during localization, not bound, because it never changes with the
            // view model.
            TitleTextView.Text = MobileStrings.Magnet;
        }

        protected override void CreateBindings(BindingDescriptionSet<ChartMagnetOptionSheetItemView, IChartMagnetOptionSheetItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Two one-way bindings read the same property. For example, MagnetType.Disabled
            // unchecks the box, and any other value checks it; in both cases the box text is the
            // value's name.
            bindingSet.BindOneWay(CheckBox, (view, value) => view.Checked = value != MagnetType.Disabled, vm => vm.CurrentMagnetType)
                      .BindOneWay(CheckBox, (view, value) => view.Text = value.ToString(), vm => vm.CurrentMagnetType)
                      .BindClick(this, vm => vm.ClickCommand);
        }
    }
}
