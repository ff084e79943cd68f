/*
 * Fills the first page of the chart options sheet with eight option rows. CreateBindings gives
 * each row its own sub–view model from the page view model as its data context, so each row binds
 * its own state. OnLayoutCreated separately assigns each row a fixed icon from code. The icons do
 * not come from the view model.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options;

public sealed class ChartOptionsSheetPage1View : TabFragment<IChartOptionsSheetPage1ViewModel>
{
	protected override int LayoutId => Resource.Layout.ChartOptionsSheetPage1View;
	
	/// <summary>
	/// Each accessor repeats the FindViewById lookup on every access rather than caching the row.
	/// </summary>
	private ChartOptionsSheetItemView AskOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionsSheetPage1View_AskOptionTitleItem_IconOption);
	private ChartOptionsSheetItemView BidOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionsSheetPage1View_BidOptionTitleItem_IconOption);
	private ChartOptionsSheetItemView OrdersOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionsSheetPage1View_OrdersOptionTitleItem_IconOption);
	/// <summary>
	/// This row's resource id uses a different naming pattern from the others; the layout must
	/// define it under exactly this name or the lookup fails.
	/// </summary>
	private ChartOptionsSheetItemView PositionsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionPositionSheetPage1View_PositionsOptionTitleItem_IconOption);
	private ChartOptionsSheetItemView PriceAlertsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionsSheetPage1View_PriceAlertsOptionTitleItem_IconOption);
	private ChartOptionsSheetItemView TargetsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionsSheetPage1View_TargetsOptionTitleItem_IconOption);
	private ChartOptionsSheetItemView TickVolumeOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionsSheetPage1View_TickVolumeOptionTitleItem_IconOption);
	private ChartOptionsSheetItemView PeriodSeparatorsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ChartOptionsSheetPage1View_PeriodOptionTitleItem_IconOption);
	
	public override InflatePriority InflatePriority => InflatePriority.High;
	
	protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IChartOptionsSheetPage1ViewModel>, IChartOptionsSheetPage1ViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		
		// The ! after each call suppresses nullable warnings so the chain can continue. Each row's
		// data context is the matching option property of the page view model.
		bindingSet.BindDataContext(AskOption, vm => vm.AskOption)!
			.BindDataContext(BidOption, vm => vm.BidOption)!
			.BindDataContext(PositionsOption, vm => vm.PositionsOption)!
			.BindDataContext(OrdersOption, vm => vm.OrdersOption)!
			.BindDataContext(PeriodSeparatorsOption, vm => vm.PeriodSeparatorsOption)!
			.BindDataContext(TickVolumeOption, vm => vm.TickVolumeOption)!
			.BindDataContext(TargetsOption, vm => vm.TargetsOption)!
			.BindDataContext(PriceAlertsOption, vm => vm.PriceAlertsOption);
	}
	
	protected override void OnLayoutCreated()
	{
		base.OnLayoutCreated();
		
		// Icon resource ids are hard-coded per row, so changing a row's view model never changes
		// its icon.
		AskOption.SetIcon(Resource.Drawable.vector_drawable_ask_18_picture);
		BidOption.SetIcon(Resource.Drawable.vector_drawable_bid_18_picture);
		
		OrdersOption.SetIcon(Resource.Drawable.vector_drawable_orders_18_picture);
		PositionsOption.SetIcon(Resource.Drawable.vector_drawable_positions_18_picture);
		PriceAlertsOption.SetIcon(Resource.Drawable.vector_drawable_alerts_18_picture);
		TargetsOption.SetIcon(Resource.Drawable.vector_drawable_target_18_picture);
		
		TickVolumeOption.SetIcon(Resource.Drawable.vector_drawable_volume_18_picture);
		PeriodSeparatorsOption.SetIcon(Resource.Drawable.vector_drawable_periodseparator_18_picture);
	}
}
