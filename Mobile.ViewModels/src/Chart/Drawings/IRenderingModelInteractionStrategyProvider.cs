using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IRenderingModelInteractionStrategyProvider {
        /// <summary>
        /// Picks the interaction strategy whose type matches the drawing type given.
        /// </summary>
        IRenderingModelInteractionStrategy GetStrategy(UIThreadDrawingType drawingType);
    }
}
