/*
 * Vertical line drawing backed by JSON, whose only position is a date stored on the JSON point.
 * Line styling comes from the base class.
 */
using System;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.Selection;

namespace Mobile.Domain.Drawings.VerticalLine
{
	public sealed class VerticalLine : MainThreadDrawingWithLinesBase<VerticalLineDrawingJson, CommonLineDrawingParametersJson>, IVerticalLine
	{
		public VerticalLine([NotNull] VerticalLineDrawingJson drawingJson, [NotNull] string originalDrawingId)
			: base(drawingJson, originalDrawingId)
		{
		}

		public DateTime? DateTime
		{
			// No copy of the date is kept: reads and writes go straight to DrawingJson's point,
			// and no settings change is raised here.
			get => DrawingJson.Point.NotNull().Date;
			set => DrawingJson.Point.NotNull().Date = value;
		}
	}
}
