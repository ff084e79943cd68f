/*
 * Forwards each IDrawingsView call to every view passed in at construction, so several views can
 * be driven as one. Calls go out in array order, and an empty array makes both calls do nothing.
 */
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.Drawings
{
    public sealed class DrawingViewCollection : IDrawingsView
    {
        private readonly IDrawingsView[] _drawingsViewArray;

        public DrawingViewCollection(params IDrawingsView[] drawingsViewArray)
        {
            _drawingsViewArray = drawingsViewArray;
        }

        public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels)
        {
            foreach (var drawingView in _drawingsViewArray)
            {
                // Every view receives the same renderingModels instance.
                drawingView.SetRenderingModels(renderingModels);
            }
        }

        public void RequestRedraw()
        {
            foreach (var drawingView in _drawingsViewArray)
            {
                drawingView.RequestRedraw();
            }
        }
    }
}
