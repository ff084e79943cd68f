/*
 * Text drawing: one anchor point with text parameters from TextDrawingParametersJson.
 */
namespace Mobile.Domain.Chart.JsonObjects
{
	public class TextDrawingJson : SinglePointDrawingJson<TextDrawingParametersJson>
	{
	}
}
