/*
 * Second settings page as a fragment: it binds each row view's data context to the matching child
 * view model of the page model, then puts fixed icons on the plain rows once the layout is
 * created. The row properties look up views by id on every access, so both steps work against the
 * inflated layout given by LayoutId.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Magnet;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options;

/// <summary>
/// Second page of the chart settings sheet: grid, magnet, vibration, manual drawing, indicator
/// titles and the tutorial row.
/// </summary>
public sealed class ChartOptionsSheetPage2View : TabFragment<IChartOptionsSheetPage2ViewModel>
{
	protected override int LayoutId => Resource.Layout.ChartOptionsSheetPage2View;
	
	private ChartOptionsSheetItemView GridOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionsSheetPage2View_GridOptionTitleItem_IconOption);
	/// <summary>
	/// Magnet uses its own row type, unlike the other rows on this page.
	/// </summary>
	private ChartMagnetOptionSheetItemView MagnetOption => FindViewById<ChartMagnetOptionSheetItemView>(Resource.Id.ChartOptionsSheetPage2View_MagnetOptionTitleItem_IconOption);
	private ChartOptionsSheetItemView VibrationOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionsSheetPage2View_VibrationOptionTitleItem_IconOption);
	/// <summary>
	/// The tutorial row has its own view type and takes part only in the data-context bindings, not
	/// in the icon setup below.
	/// </summary>
	private ChartOptionsSheetTooltipItemView TooltipOption => FindViewById<ChartOptionsSheetTooltipItemView>(Resource.Id.ChartOptionPage2View_TooltipOptionTitleItem);
	private ChartOptionsSheetItemView ManualDrawingItem => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionsSheetPage2View_ManualDrawingOptionTitleItem_IconOption);
	private ChartOptionsSheetItemView IndicatorTitlesItem => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionsSheetPage2View_IndicatorTitlesOptionTitleItem_IconOption);
	
	public override InflatePriority InflatePriority => InflatePriority.High;
	
	/// <summary>
	/// Each row takes its own option view model as data context, as on the first page, so the row's
	/// own bindings resolve against that option rather than this page model.
	/// </summary>
	protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IChartOptionsSheetPage2ViewModel>, IChartOptionsSheetPage2ViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		
		// Each BindDataContext call returns the set for chaining, and the null-forgiving operators
		// assert that those returns are not null.
		bindingSet.BindDataContext(GridOption, vm => vm.GridOption)!
			.BindDataContext(VibrationOption, vm => vm.VibrationOption)!
			.BindDataContext(ManualDrawingItem, vm => vm.ManualDrawingOption)!
			.BindDataContext(IndicatorTitlesItem, vm => vm.IndicatorTitlesOption)!
			.BindDataContext(TooltipOption, vm => vm.TooltipOption)!
			.BindDataContext(MagnetOption, vm => vm.MagnetOption);
	}
	
	/// <summary>
	/// The magnet and tutorial rows get no icon here, since they are not plain option rows.
	/// </summary>
	protected override void OnLayoutCreated()
	{
		base.OnLayoutCreated();
		
		// Only the four ChartOptionsSheetItemView rows get an icon here; each is a fixed drawable
		// resource tied to its row.
		GridOption.SetIcon(Resource.Drawable.vector_drawable_grid_18_picture);
		VibrationOption.SetIcon(Resource.Drawable.vector_drawable_vibration_18_picture);
		ManualDrawingItem.SetIcon(Resource.Drawable.vector_drawable_manualdrawing_18_picture);
		IndicatorTitlesItem.SetIcon(Resource.Drawable.vector_drawable_indicators_18_picture_option);
	}
}
