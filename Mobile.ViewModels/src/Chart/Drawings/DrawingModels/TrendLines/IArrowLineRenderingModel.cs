/*
 * An arrow line rendering model is a beam rendering model with an added arrow shape.
 */
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	public interface IArrowLineRenderingModel : IBeamRenderingModel
	{
		IArrowShape ArrowShape { get; }
	}
}
