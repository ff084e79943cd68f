/*
 * A ray drawing over a RayLineDrawingJson. Its points, rotation and line settings come from
 * MainThreadBeamBase.
 */
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings.Beam
{
	public class MainThreadRay : MainThreadBeamBase<RayLineDrawingJson>, IMainThreadRay
	{
		public MainThreadRay(RayLineDrawingJson drawingJson, string originalDrawingId) : base(drawingJson, originalDrawingId)
		{
		}
	}
}
