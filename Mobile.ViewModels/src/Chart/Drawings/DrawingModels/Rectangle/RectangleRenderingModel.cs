/*
 * Holds the shapes of one rectangle drawing: a frame and nine dots, namely corners A to D, edge
 * midpoints A1 to D1 and centre O. It also keeps lock, placement and selection state. Dot
 * positions are set from outside. The model reads only A and C to compute its bounds, and routes a
 * selection value to the matching shape.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	public sealed class RectangleRenderingModel : IRectangleRenderingModel
	{
		public RectangleRenderingModel(
			string instanceId,
			IRectangleFrameShape rectangleFrameShape,
			IDotShape aDotShape,
			IDotShape a1DotShape,
			IDotShape bDotShape,
			IDotShape b1DotShape,
			IDotShape cDotShape,
			IDotShape c1DotShape,
			IDotShape dDotShape,
			IDotShape d1DotShape,
			IDotShape oDotShape)
		{
			InstanceId = instanceId;
			RectangleFrameShape = rectangleFrameShape;
			ADotShape = aDotShape;
			A1DotShape = a1DotShape;
			BDotShape = bDotShape;
			B1DotShape = b1DotShape;
			CDotShape = cDotShape;
			C1DotShape = c1DotShape;
			DDotShape = dDotShape;
			D1DotShape = d1DotShape;
			ODotShape = oDotShape;
		}

		/// <summary>
		/// New models start in the Finished placement state unless a caller sets another.
		/// </summary>
		public TwoPointsPlacementState PlacementState { get; set; } = TwoPointsPlacementState.Finished;
		/// <summary>
		/// Recomputed on every read from the current A and C dots and normalized for any corner
		/// order: A=(50,80), C=(10,20) gives minX 10, minY 20, maxX 50, maxY 80. RenderingBounds
		/// and TapBounds both use it, so they follow moves with no refresh step.
		/// </summary>
		private Bounds Boundary
		{
			get
			{
				var aPixelCoordinates = ADotShape.PixelCoordinates;
				var cPixelCoordinates = CDotShape.PixelCoordinates;
				var isALessThanC = aPixelCoordinates.X <= cPixelCoordinates.X;
				var isALowerThanC = aPixelCoordinates.Y <= cPixelCoordinates.Y;
				var minX = isALessThanC ? aPixelCoordinates.X : cPixelCoordinates.X;
				var maxX = isALessThanC ? cPixelCoordinates.X : aPixelCoordinates.X;
				var minY = isALowerThanC ? aPixelCoordinates.Y : cPixelCoordinates.Y;
				var maxY = isALowerThanC ? cPixelCoordinates.Y : aPixelCoordinates.Y;
				return Bounds.CreateByRectCoordinates(minX, minY, maxX, maxY);
			}
		}
		public IRectangleFrameShape RectangleFrameShape { get; }
		public IDotShape ADotShape { get; }
		public IDotShape A1DotShape { get; }
		public IDotShape BDotShape { get; }
		public IDotShape B1DotShape { get; }
		public IDotShape CDotShape { get; }
		public IDotShape C1DotShape { get; }
		public IDotShape DDotShape { get; }
		public IDotShape D1DotShape { get; }
		public IDotShape ODotShape { get; }
		public string InstanceId { get; }
		public bool IsLocked { get; set; }
		public UIThreadDrawingType DrawingType => UIThreadDrawingType.Rectangle;
		public Bounds RenderingBounds => Boundary;
		public Bounds TapBounds => Boundary;
		/// <summary>
		/// Every shape is cleared first, so at most one is selected afterwards. A selection that
		/// isn't a SelectedRectangle leaves everything cleared and SelectedShape null.
		/// </summary>
		public void Select(SelectedShape selectedShape)
		{
			Deselect();
			if (selectedShape is SelectedRectangle selectedRectangle)
			{
				switch (selectedRectangle.Value)
				{
					case RectangleSelectedShape.A:
						ADotShape.IsSelected = true;
						SelectedShape = ADotShape;
						break;
					case RectangleSelectedShape.A1:
						A1DotShape.IsSelected = true;
						SelectedShape = A1DotShape;
						break;
					case RectangleSelectedShape.B:
						BDotShape.IsSelected = true;
						SelectedShape = BDotShape;
						break;
					case RectangleSelectedShape.B1:
						B1DotShape.IsSelected = true;
						SelectedShape = B1DotShape;
						break;
					case RectangleSelectedShape.C:
						CDotShape.IsSelected = true;
						SelectedShape = CDotShape;
						break;
					case RectangleSelectedShape.C1:
						C1DotShape.IsSelected = true;
						SelectedShape = C1DotShape;
						break;
					case RectangleSelectedShape.D:
						DDotShape.IsSelected = true;
						SelectedShape = DDotShape;
						break;
					case RectangleSelectedShape.D1:
						D1DotShape.IsSelected = true;
						SelectedShape = D1DotShape;
						break;
					case RectangleSelectedShape.O:
						ODotShape.IsSelected = true;
						SelectedShape = ODotShape;
						break;
					case RectangleSelectedShape.Frame:
						RectangleFrameShape.IsSelected = true;
						SelectedShape = RectangleFrameShape;
						break;
					// An unknown value throws after Deselect has already run, leaving nothing
					// selected.
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}
		/// <summary>
		/// Either null or the one shape whose IsSelected was set by the last Select.
		/// </summary>
		public IShape SelectedShape { get; private set; }
		private void Deselect()
		{
			SelectedShape = null;
			ADotShape.IsSelected = false;
			A1DotShape.IsSelected = false;
			BDotShape.IsSelected = false;
			B1DotShape.IsSelected = false;
			CDotShape.IsSelected = false;
			C1DotShape.IsSelected = false;
			DDotShape.IsSelected = false;
			D1DotShape.IsSelected = false;
			ODotShape.IsSelected = false;
			RectangleFrameShape.IsSelected = false;
		}
	}
}
