/*
 * Schiff pitchfork drawing: three points, common line parameters and optional levels.
 */
namespace Mobile.Domain.Chart.JsonObjects
{
	public class SchiffPitchforkDrawingJson : MultiplePointsDrawingWithLevelsJson<CommonLineDrawingParametersJson, Drawing3PointsJson>
	{
	}
}
