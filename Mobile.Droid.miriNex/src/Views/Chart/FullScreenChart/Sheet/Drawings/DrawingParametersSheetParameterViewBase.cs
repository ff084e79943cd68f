/*
 * Base for the cells of the drawing settings sheet. Every subclass inflates the same layout. The
 * binding set wires a tap anywhere on the cell to the view model's TapCommand and copies the view
 * model's Icon into the image's content description. The self-referencing TView parameter types
 * the binding set to the concrete subclass, so subclasses can add their own bindings in
 * CreateBindings.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    /// <summary>A parameter cell of the drawing settings sheet: an image, described by its icon's name; a tap runs TapCommand.</summary>
    public abstract class DrawingParametersSheetParameterViewBase<TView, TViewModel> : BindableConstraintView<TView, TViewModel>
        where TView : DrawingParametersSheetParameterViewBase<TView, TViewModel>
        where TViewModel : IDrawingParametersSheetParameterViewModel
    {
        protected DrawingParametersSheetParameterViewBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.drawing_parameters_sheet_parameter;

        /// <summary>
        /// This property looks the image up again on every access. It only finds the image once the
        /// layout named by LayoutId has been inflated into this view.
        /// </summary>
        protected ImageView ImageView => FindViewById<ImageView>(Resource.Id.DrawingParametersSheetParameter_Image);

        protected override void CreateBindings(BindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The base bindings are created first. The icon's ToString text becomes the
            // accessibility description for screen readers; the text is never shown.
            bindingSet.BindClick(this, vm => vm.TapCommand)
                      .BindOneWay(ImageView, (v, icon) => v.ContentDescription = icon.ToString(), vm => vm.Icon);
        }
    }
}
