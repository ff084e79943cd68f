/*
 * Hosts a two-page options sheet. Once its layout is ready it builds a pager adapter over the
 * Pager view and binds the view model's Pages and SelectedPage to that adapter. Whenever the
 * adapter reports a new selected page, it recolors two dot indicators. The adapter is created in
 * OnLayoutReady and must exist before CreateBindings runs; it is unhooked and disposed with the
 * view.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;
using AndroidX.Core.Widget;
using AndroidX.ViewPager2.Widget;
using Core.Binding.BindingContext;
using Core.Tools.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;

/// <summary>
/// Gives the class a fixed Java name so that layouts can reference the view by that name.
/// </summary>
[global::Android.Runtime.Register("mirinex.ChartOptionsSheetView")]
public sealed class ChartOptionsSheetView : BindableConstraintView<ChartOptionsSheetView, IChartOptionsSheetViewModel>
{
	/// <summary>
	/// Stays null until OnLayoutReady runs; the bindings and the page handler read it only after
	/// that point.
	/// </summary>
	private ViewPager2Adapter? _viewPager2Adapter;
	
	public ChartOptionsSheetView(Context context) : base(context, null) {}
	
	public ChartOptionsSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) {}
	
	private TextView ChartSettingsTitle => FindViewById<TextView>(Resource.Id.ChartOptionsSheetView_ChartSettingsTitle);
	private ViewPager2 Pager => FindViewById<ViewPager2>(Resource.Id.ChartOptionsSheetView_Pager);
	
	private ImageView Page1Indicator => FindViewById<ImageView>(Resource.Id.chart_options_view_page_1_indicator);
	private ImageView Page2Indicator => FindViewById<ImageView>(Resource.Id.chart_options_view_page_2_indicator);
	
	public override InflatePriority InflatePriority => InflatePriority.Normal;
	
	protected override int LayoutId => Resource.Layout.ChartOptionsSheetView;
	
	protected override void OnLayoutReady()
	{
		base.OnLayoutReady();
		// The hard cast throws InvalidCastException if the view's Context is anything other than
		// MainActivity.
		_viewPager2Adapter = new ViewPager2Adapter((global::Mobile.Droid.miriNex.Views.Main.MainActivity)Context!, Pager, true);
		_viewPager2Adapter.SelectedTabViewModelChanged += OnPageChanged;
	}
	
	protected override void CreateBindings(BindingDescriptionSet<ChartOptionsSheetView, IChartOptionsSheetViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);
		
		// The null-forgiving operator relies on OnLayoutReady having already created the adapter.
		// If bindings were created first, this would pass null.
		bindingSet.BindProperty(_viewPager2Adapter!, v => v.TabViewModels, vm => vm.Pages)
			.BindProperty(_viewPager2Adapter!, v => v.SelectedTabViewModel, vm => vm.SelectedPage);
	}
	
	protected override void Localize()
	{
		base.Localize();
		ChartSettingsTitle.Text = MobileStrings.ChartSettings;
	}
	
	private void OnPageChanged(object? sender, EventArgs e)
	{
		var activeColor = this.GetMaterialColor(Resource.Attribute.colorPrimaryControlOn);
		var idleColor = this.GetMaterialColor(Resource.Attribute.colorTextIconSecondary);
		
		// Index of the selected tab in the adapter's list, or 0 when the adapter or its list is
		// null. For example, with two pages and the second selected, it is 1, so Page2Indicator
		// takes the active color and Page1Indicator the idle one. Any position other than 0 or 1
		// leaves both indicators idle.
		var position = _viewPager2Adapter?.TabViewModels?.IndexOf(tab => tab == _viewPager2Adapter.SelectedTabViewModel) ?? 0;
		
		ImageViewCompat.SetImageTintList(Page1Indicator.NotNull(), ColorStateList.ValueOf(position == 0 ? activeColor : idleColor));
		ImageViewCompat.SetImageTintList(Page2Indicator.NotNull(), ColorStateList.ValueOf(position == 1 ? activeColor : idleColor));
	}
	
	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
		if (disposing)
		{
			if(_viewPager2Adapter is not null)
			{
				// Unsubscribed before disposal so the adapter no longer calls back into this view.
				_viewPager2Adapter.SelectedTabViewModelChanged -= OnPageChanged;
				_viewPager2Adapter.Dispose();
			}
		}
	}
}
