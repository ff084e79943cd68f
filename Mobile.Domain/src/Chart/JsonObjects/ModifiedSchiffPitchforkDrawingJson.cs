/*
 * Modified Schiff pitchfork drawing: three points, common line parameters and optional levels.
 */
namespace Mobile.Domain.Chart.JsonObjects
{
	public class ModifiedSchiffPitchforkDrawingJson : MultiplePointsDrawingWithLevelsJson<CommonLineDrawingParametersJson, Drawing3PointsJson>
	{
	}
}
