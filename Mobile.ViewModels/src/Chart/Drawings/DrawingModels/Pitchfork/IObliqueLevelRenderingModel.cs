/*
 * Describes one oblique level as a positive ray shape, a negative ray shape and a percentage.
 */
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	public interface IObliqueLevelRenderingModel
	{
		IRayShape PositiveRayShape { get; }
		IRayShape NegativeRayShape { get; }
		double Percentage { get; }
	}
}
