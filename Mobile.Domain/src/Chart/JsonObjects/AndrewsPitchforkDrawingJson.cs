namespace Mobile.Domain.Chart.JsonObjects;

/// <summary>
/// Three anchor points with levels, using common line parameters.
/// </summary>
public class AndrewsPitchforkDrawingJson : MultiplePointsDrawingWithLevelsJson<CommonLineDrawingParametersJson, Drawing3PointsJson>
{
}
