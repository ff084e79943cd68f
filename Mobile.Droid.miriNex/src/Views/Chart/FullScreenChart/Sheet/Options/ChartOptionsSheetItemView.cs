using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Options;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options
{
    /// <summary>A switchable chart option: icon, name and check box; a tap on the row or on its check box toggles it.</summary>
    [Register("mirinex.ChartOptionsSheetItemView")]
    public class ChartOptionsSheetItemView : BindableConstraintView<ChartOptionsSheetItemView, IChartBooleanOptionViewModel>
    {
        private int _iconResId;

        public ChartOptionsSheetItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.chart_options_sheet_item;

        private ImageView IconImageView => FindViewById<ImageView>(Resource.Id.ChartOptionsSheetItem_Icon);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.ChartOptionsSheetItem_Title);

        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.ChartOptionsSheetItem_CheckBox);

        /// <summary>The icon of the row; kept until the layout is there.</summary>
        public void SetIcon(int drawableResId)
        {
            _iconResId = drawableResId;
            IconImageView?.SetImageResource(drawableResId);
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            if (_iconResId != 0)
            {
                IconImageView.SetImageResource(_iconResId);
            }
        }

        protected override void CreateBindings(BindingDescriptionSet<ChartOptionsSheetItemView, IChartBooleanOptionViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(TitleTextView, vm => vm.Name)
                      .BindOneWay(CheckBox, (view, value) => view.Checked = value, vm => vm.IsSelected)
                      .BindOneWay(this, (view, value) => view.Enabled = !value, vm => vm.IsDisabled)
                      .BindClick(this, vm => vm.ClickCommand)
                      // The check box takes the taps on it: they switch the option as the row's do.
                      .BindClick(CheckBox, vm => vm.ClickCommand);
        }
    }
}
