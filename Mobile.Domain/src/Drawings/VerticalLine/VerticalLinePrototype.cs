/*
 * Vertical line not yet backed by JSON, which holds its date in memory and reports
 * DrawingType.VerticalLine. Symbol, id, magnet and default line style pass to the base prototype.
 */
using System;
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.VerticalLine
{
	public sealed class VerticalLinePrototype : MainThreadDrawingWithLinesPrototypeBase, IVerticalLine
	{
		public VerticalLinePrototype(string symbolName, string instanceId, MagnetType magnetType, Argb defaultArgb, int defaultLineWidth, int defaultLineDash)
			: base(symbolName, instanceId, magnetType, defaultArgb, defaultLineWidth, defaultLineDash)
		{
		}
		
		/// <summary>
		/// A plain in-memory date, null until set.
		/// </summary>
		public DateTime? DateTime { get; set; }

		public override DrawingType DrawingType => DrawingType.VerticalLine;
	}
}
