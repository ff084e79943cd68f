/*
 * Interaction is allowed only while the chart is in drag-or-zoom mode.
 */
namespace Mobile.ViewModels.Chart.Extensions
{
	public static class ChartModeExtensions
	{
		public static bool IsInteractionAllowed(this ChartMode chartMode)
		{
			return chartMode == ChartMode.DragOrZoom;
		}
	}
}
