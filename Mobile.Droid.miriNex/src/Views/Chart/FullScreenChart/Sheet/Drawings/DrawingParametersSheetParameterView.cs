/*
 * Binds a plain drawing parameter option. The view model's IsSelected drives the Selected state of
 * the ImageView inherited from the base class, with no color tint, unlike the color parameter
 * view.
 */
using Android.Content;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings;

public sealed class DrawingParametersSheetParameterView : DrawingParametersSheetParameterViewBase<DrawingParametersSheetParameterView, IDrawingParametersSheetParameterViewModel>
{
	/// <summary>
	/// One constructor serves both creation from code and inflation from XML, because the attribute
	/// set defaults to null.
	/// </summary>
	public DrawingParametersSheetParameterView(Context context, IAttributeSet? attributeSet = null) : base(context, attributeSet) {}
	
	protected override void CreateBindings(BindingDescriptionSet<DrawingParametersSheetParameterView, IDrawingParametersSheetParameterViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);
		
		bindingSet.BindOneWay(ImageView, (v, value) => v.Selected = value, vm => vm.IsSelected);
	}
}
