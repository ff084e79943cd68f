/*
 * Builds the editable coordinate rows for a rectangle drawing: for the top-left corner and then
 * the bottom-right corner it yields a header, a date-time row and a price row. Each row reads its
 * value through a getter closure and writes through a setter closure that changes the corner point
 * directly on the rectangle.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	[Export(typeof(IRectangleParametersFactory))]
	public class RectangleParametersFactory : IRectangleParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

		public RectangleParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
		}

		/// <summary>
		/// Lazy iterator: rows are created only as the caller enumerates, and a second enumeration
		/// calls the factory again and yields new view models.
		/// </summary>
		public IEnumerable<INamedParameterViewModel> CreateParameters(IMainThreadRectangle mainThreadRectangle)
		{
			yield return _drawingParameterViewModelFactory.CreateRectangleCoordinatesHeader(
				RectangleSelectedShape.TopLeftPoint,
				mainThreadRectangle);
			yield return _drawingParameterViewModelFactory.CreateDateTimeParameter(
				mainThreadRectangle,
				() => mainThreadRectangle.TopLeftPoint.DateTime,
				value =>
				{
					mainThreadRectangle.TopLeftPoint.DateTime = value;
					// After every edit the rectangle raises its main-thread points-updated event,
					// which lets listeners such as the coordinate headers refresh their labels.
					mainThreadRectangle.RaisePointsUpdatedFromMainThread();
				});
			yield return _drawingParameterViewModelFactory.CreatePriceParameter(
				mainThreadRectangle,
				() => mainThreadRectangle.TopLeftPoint.Price,
				value =>
				{
					mainThreadRectangle.TopLeftPoint.Price = value;
					mainThreadRectangle.RaisePointsUpdatedFromMainThread();
				});
			yield return _drawingParameterViewModelFactory.CreateRectangleCoordinatesHeader(
				RectangleSelectedShape.BottomRightPoint,
				mainThreadRectangle);
			yield return _drawingParameterViewModelFactory.CreateDateTimeParameter(
				mainThreadRectangle,
				() => mainThreadRectangle.BottomRightPoint.DateTime,
				value =>
				{
					mainThreadRectangle.BottomRightPoint.DateTime = value;
					mainThreadRectangle.RaisePointsUpdatedFromMainThread();
				});
			yield return _drawingParameterViewModelFactory.CreatePriceParameter(
				mainThreadRectangle,
				() => mainThreadRectangle.BottomRightPoint.Price,
				value =>
				{
					mainThreadRectangle.BottomRightPoint.Price = value;
					mainThreadRectangle.RaisePointsUpdatedFromMainThread();
				});
		}
	}
}
