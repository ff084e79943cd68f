using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Services
{
    /// <summary>
    /// Fits minMax into the panel height left between the two offsets; pixel topOffset shows the
    /// range's top. Without a range the default scale is used.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IYTransformationCalculationService))]
    public class YTransformationCalculationService : IYTransformationCalculationService
    {
        public IYTransformation Calculate(MinMax? minMax, double heightInPixels, double topOffset, double bottomOffset)
        {
            double innerHeight = heightInPixels - topOffset - bottomOffset;
            YTransformation yTransformation = minMax.HasValue && innerHeight > 0
                ? YTransformationFactory.Create(minMax.Value.Min, minMax.Value.Max, innerHeight)
                : YTransformation.Default();

            return new YTransformationWithOffset(yTransformation, topOffset);
        }
    }
}
