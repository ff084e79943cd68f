/*
 * An arrow-line drawing over an ArrowLineDrawingJson. Its points, rotation and line settings all
 * come from MainThreadBeamBase.
 */
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings.Beam
{
    public class MainThreadArrowLine : MainThreadBeamBase<ArrowLineDrawingJson>, IMainThreadArrowLine
    {
        public MainThreadArrowLine(ArrowLineDrawingJson drawingJson, string originalDrawingId) : base(drawingJson, originalDrawingId)
        {
        }
    }
}
