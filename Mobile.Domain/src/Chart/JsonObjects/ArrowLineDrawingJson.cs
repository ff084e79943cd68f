namespace Mobile.Domain.Chart.JsonObjects;

/// <summary>
/// Two anchor points, using trend line parameters.
/// </summary>
public class ArrowLineDrawingJson : MultiplePointsDrawingJson<CommonTrendLineParametersJson, Drawing2PointsJson>
{
}
