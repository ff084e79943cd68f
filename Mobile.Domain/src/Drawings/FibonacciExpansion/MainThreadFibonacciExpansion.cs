/*
 * A saved Fibonacci expansion drawing that works over its JSON. Its three points, A, B and C, are
 * built from drawingJson.Points. ShowPrices reads and writes the DisplayPrices flag of the JSON
 * parameters and raises a settings change only when the flag really changes. Levels, opacity and
 * line style come from the base class.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciExpansion
{
	public sealed class MainThreadFibonacciExpansion : MainThreadDrawingWithOpacityAndJsonLevels<FibonacciExpansionDrawingJson, FibonacciDrawingParametersJson, Drawing3PointsJson>, IMainThreadFibonacciExpansion
	{
		public MainThreadFibonacciExpansion(FibonacciExpansionDrawingJson drawingJson, string originalDrawingId)
			: base(drawingJson, originalDrawingId, MaxFillablesOpacityPercent)
		{
			APoint = new PointWithJson(drawingJson.Points.NotNull().PointA.NotNull());
			BPoint = new PointWithJson(drawingJson.Points.NotNull().PointB.NotNull());
			CPoint = new PointWithJson(drawingJson.Points.NotNull().PointC.NotNull());
		}

		public IPoint APoint { get; }
		public IPoint BPoint { get; }
		public IPoint CPoint { get; }

		public bool ShowPrices
		{
			get => Parameters.DisplayPrices;
			set
			{
				if (Parameters.DisplayPrices == value)
					return;

				Parameters.DisplayPrices = value;
				RaiseSettingsChanged();
			}
		}
	}
}
