/*
 * Describes a triangle drawing before it is stored, passing colour, opacity, line width and dash
 * to the opacity prototype base with the fillable opacity cap, and keeping its three corners as
 * in-memory points.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.Triangle
{
	public sealed class MainThreadTrianglePrototype : DrawingWithOpacityPrototypeBase, IMainThreadTriangle
	{
		public MainThreadTrianglePrototype(string symbolName, string instanceId, MagnetType magnetType, Argb argb, int opacity, int lineWidth, int lineDash)
			: base(symbolName, instanceId, magnetType, argb, opacity, lineWidth, lineDash, MaxFillablesOpacityPercent)
		{
			// Corners start as fresh in-memory points with no JSON behind them.
			PointA = new Point();
			PointB = new Point();
			PointC = new Point();
		}
		
		public override DrawingType DrawingType => DrawingType.Triangle;

		/// <summary>
		/// Getter-only, so each corner object stays fixed for the prototype's life.
		/// </summary>
		public IPoint PointA { get; }

		public IPoint PointB { get; }

		public IPoint PointC { get; }
	}
}
