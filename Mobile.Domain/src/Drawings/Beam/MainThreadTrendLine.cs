/*
 * A trend-line drawing over a TrendLineDrawingJson. Its points, rotation and line settings come
 * from MainThreadBeamBase.
 */
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings.Beam
{
	public class MainThreadTrendLine : MainThreadBeamBase<TrendLineDrawingJson>, IMainThreadTrendLine
	{
		public MainThreadTrendLine(TrendLineDrawingJson drawingJson, string originalDrawingId) : base(drawingJson, originalDrawingId)
		{
		}
    }
}
