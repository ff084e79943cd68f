using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.Drawings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
    /// <summary>
    /// The layer a panel's drawings (lines, channels, levels) are drawn in: it holds the rendering
    /// models its drawings controller hands it and is redrawn when they change.
    /// </summary>
    [Register("mirinex.DrawingsLayerView")]
    public class DrawingsLayerView : View, IDrawingsView
    {
        public DrawingsLayerView(Context context) : base(context)
        {
        }

        public DrawingsLayerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IRepositoryItems<IRenderingModel> RenderingModels { get; private set; }

        public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels)
        {
            RenderingModels = renderingModels;
            Invalidate();
        }

        public void RequestRedraw() => Invalidate();
    }
}
