using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan
{
	/// <summary>
	/// Every fan line starts at the pivot's start S. A price level passes through the point above
	/// or below the end E at the level's share of the height back towards S; a time level through
	/// the point beside E at the level's share of the width back towards S.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IFibonacciFanLevelCoordinatesCalculator))]
	public sealed class FibonacciFanLevelCoordinatesCalculator : IFibonacciFanLevelCoordinatesCalculator
	{
		public (PixelCoordinates, PixelCoordinates) CalculateForPriceLevel(ILineShape pivotLineShape, double percentage)
		{
			var start = pivotLineShape.StartPixelCoordinates;
			var end = pivotLineShape.EndPixelCoordinates;
			return (start, new PixelCoordinates(end.X, end.Y + (start.Y - end.Y) * percentage));
		}

		public (PixelCoordinates, PixelCoordinates) CalculateForTimeLevel(ILineShape pivotLineShape, double percentage)
		{
			var start = pivotLineShape.StartPixelCoordinates;
			var end = pivotLineShape.EndPixelCoordinates;
			return (start, new PixelCoordinates(end.X + (start.X - end.X) * percentage, end.Y));
		}
	}
}
