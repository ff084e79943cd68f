/*
 * Shows a tappable tutorial entry in the chart options sheet. The whole view is bound to the view
 * model's ShowTutorialCommand, and its title is set from localized strings when Localize runs.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options;

/// <summary>
/// Registers a fixed Java name so that layouts can reference this view by that name.
/// </summary>
[global::Android.Runtime.Register("mirinex.ChartOptionsSheetTooltipItemView")]
public sealed class ChartOptionsSheetTooltipItemView : BindableConstraintView<ChartOptionsSheetTooltipItemView, IChartOptionsSheetTutorialViewModel>
{
	public ChartOptionsSheetTooltipItemView(Context context) : base(context, null) {}
	
	public ChartOptionsSheetTooltipItemView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) {}
	
	private ImageView Ring => FindViewById<ImageView>(Resource.Id.ChartOptionsSheetTooltipItemView_Tutorial_Ring);
	private ImageView Icon => FindViewById<ImageView>(Resource.Id.ChartOptionsSheetTooltipItemView_Tutorial_Icon);
	private ImageView Icon2 => FindViewById<ImageView>(Resource.Id.ChartOptionsSheetTooltipItemView_Tutorial_Icon2);
	private TextView Title => FindViewById<TextView>(Resource.Id.ChartOptionsSheetTooltipItemView_Title);
	
	protected override int LayoutId => Resource.Layout.ChartOptionsSheetTooltipItemView;
	
	public override InflatePriority InflatePriority => InflatePriority.High;
	
	protected override void CreateBindings(BindingDescriptionSet<ChartOptionsSheetTooltipItemView, IChartOptionsSheetTutorialViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);
		
		// Binding to this makes the whole row the click target, rather than one of its child
		// images.
		bindingSet.BindClickAndEnability(this, vm => vm.ShowTutorialCommand);
	}
	
	protected override void Localize()
	{
		base.Localize();
		// Overwrites whatever title text the layout provides with the MobileStrings value each
		// time Localize runs.
		Title.Text = MobileStrings.Tutorial;
	}
}
