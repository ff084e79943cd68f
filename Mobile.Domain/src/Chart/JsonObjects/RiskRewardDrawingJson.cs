/*
 * Risk/reward drawing: four points, with its settings in RiskRewardDrawingParametersJson.
 */
namespace Mobile.Domain.Chart.JsonObjects
{
	public class RiskRewardDrawingJson : MultiplePointsDrawingJson<RiskRewardDrawingParametersJson, Drawing4PointsJson>
	{
	}
}
