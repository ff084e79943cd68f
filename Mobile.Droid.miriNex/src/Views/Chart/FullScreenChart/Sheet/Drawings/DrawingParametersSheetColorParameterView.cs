/*
 * Binds a color swatch option in the drawing parameters sheet. The ImageView inherited from the
 * base class is tinted with the view model's Argb value after conversion to a color, and its
 * Selected state follows IsSelected.
 */
using Android.Content;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings;

public sealed class DrawingParametersSheetColorParameterView : DrawingParametersSheetParameterViewBase<DrawingParametersSheetColorParameterView, IDrawingParametersSheetColorParameterViewModel>
{
	/// <summary>
	/// Used when the view is created from code; the constructor taking an attribute set is the one
	/// Android's layout inflater calls.
	/// </summary>
	public DrawingParametersSheetColorParameterView(Context context) : base(context, null) {}
	
	public DrawingParametersSheetColorParameterView(Context context, IAttributeSet? attributeSet) : base(context, attributeSet) {}
	
	protected override void CreateBindings(BindingDescriptionSet<DrawingParametersSheetColorParameterView, IDrawingParametersSheetColorParameterViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);
		
		bindingSet.BindImageTintFromColor(ImageView, vm => vm.Argb, ArgbToColorConverter.Instance)
			.BindOneWay(ImageView, (v, value) => v.Selected = value, vm => vm.IsSelected);
	}
}
