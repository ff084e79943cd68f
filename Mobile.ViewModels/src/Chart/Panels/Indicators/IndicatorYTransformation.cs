/*
 * Maps an indicator value linearly from a source range onto a target range, then turns the result
 * into a pixel through the panel's own Y transformation.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    [Export(InstanceKind.Singleton, typeof(IIndicatorYTransformation))]
    public class IndicatorYTransformation : IIndicatorYTransformation
    {
        private readonly IPanelContext _panelContext;
        /// <summary>
        /// Until Init runs, scale 1 and offset 0 leave values unchanged.
        /// </summary>
        private double _scale = 1;
        private double _offset;

        public IndicatorYTransformation(IPanelContext panelContext)
        {
            _panelContext = panelContext;
        }
        
        public void Init(MinMax sourceMinMax, MinMax targetMinMax)
        {
            // A zero-width source range keeps scale 1 so nothing is divided by zero, and values
            // are only shifted.
            _scale = sourceMinMax.Delta == 0.0
                ? 1
                : targetMinMax.Delta / sourceMinMax.Delta;

            // Example: source 0..10 and target 100..200 give scale 10 and offset 100, so 5 maps to
            // 150.
            _offset = targetMinMax.Min - sourceMinMax.Min * _scale;
        }

        public double GetPixelByPrice(double price)
        {
            var transformedPrice = price * _scale + _offset;
            return _panelContext.YTransformation.GetPixelByPrice(transformedPrice);
        }
    }
}
