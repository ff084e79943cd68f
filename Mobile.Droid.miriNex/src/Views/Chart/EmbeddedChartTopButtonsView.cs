/*
 * Hosts the button strip above an embedded chart: it inflates its layout and wires the period
 * label and two touch targets to the embedded chart view model. The period text comes from
 * ChartFramePeriod through a converter. The full-screen button runs the full-screen command. The
 * period area runs separate commands for a short tap and a long press. Child views are looked up
 * by id on each access rather than held in fields.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Google.Android.Material.Button;
using AndroidWidgetFrameLayout = Android.Widget.FrameLayout;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Domain.ChartFrames;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Converters;
using Android.Widget;
using Core.Binding.Core;
using AndroidX.AppCompat.Widget;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// Register gives the class this Java name, so layout XML can refer to it as
    /// mirinex.EmbeddedChartTopButtonsView.
    /// </summary>
    [Register("mirinex.EmbeddedChartTopButtonsView")]
    public sealed class EmbeddedChartTopButtonsView : BindableConstraintView<EmbeddedChartTopButtonsView, IEmbeddedChartViewModel>
    {
        public EmbeddedChartTopButtonsView(Context context)
            : base(context, null)
        {
        }

        /// <summary>
        /// Android calls this constructor when it inflates the view from XML, passing the layout
        /// attributes.
        /// </summary>
        public EmbeddedChartTopButtonsView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.v_embedded_chart_top_buttons;

        protected override void CreateBindings(
            BindingDescriptionSet<EmbeddedChartTopButtonsView, IEmbeddedChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(
                    ChartFramePeriodTextView,
                    (Expression<Func<IEmbeddedChartViewModel, ChartFramePeriod>>)(vm => vm.ChartFramePeriodViewModel.ChartFramePeriod),
                    ChartFramePeriodToStringConverter.Instance);

            bindingSet
                .BindClick(FullScreenButton, (Expression<Func<IEmbeddedChartViewModel, IMobileCommand>>)(vm => vm.ShowFullScreenChartCommand));
            bindingSet
                .BindClick(ChartFramePeriodButtonArea, (Expression<Func<IEmbeddedChartViewModel, IMobileCommand>>)(vm => vm.SwitchTimeFrameShortTapCommand));
            // The same area also carries the click binding above, so a short tap and a long press
            // reach different commands.
            bindingSet
                .BindLongClick(ChartFramePeriodButtonArea, (Expression<Func<IEmbeddedChartViewModel, IMobileCommand>>)(vm => vm.SwitchTimeFrameLongTapCommand));
        }

        private AppCompatImageButton FullScreenButton => FindViewById<AppCompatImageButton>(Resource.Id.ivFullScreen);

        private AndroidWidgetFrameLayout ChartFramePeriodButtonArea => FindViewById<AndroidWidgetFrameLayout>(Resource.Id.flChartFramePeriodButtonArea);

        private TextView ChartFramePeriodTextView => FindViewById<TextView>(Resource.Id.tvChartFramePeriod);
    }
}
