/*
 * A view that accepts a collection of rendering models and can be asked to redraw.
 */
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IDrawingsView {
        void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels);
        void RequestRedraw();
    }
}
