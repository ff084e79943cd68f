/*
 * Builds the editable coordinate rows for a triangle drawing: for PointA, PointB and PointC in
 * turn it yields a numbered header, a date-time row and a price row, nine rows in all. Each row
 * reads its value through a getter closure and writes through a setter that changes the point on
 * the triangle.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Triangle;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	[Export(typeof(ITriangleParametersFactory))]
	public class TriangleParametersFactory : ITriangleParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

		public TriangleParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
		}

		/// <summary>
		/// Lazy iterator; a fresh set of view models is created on each enumeration.
		/// </summary>
		public IEnumerable<INamedParameterViewModel> CreateParameters(IMainThreadTriangle mainThreadTriangle)
		{
			// Headers here are fixed titles from CreateHeader, with no position text computed from
			// the points.
			yield return _drawingParameterViewModelFactory.CreateHeader(MobileStrings.Coordinate1);
			yield return _drawingParameterViewModelFactory.CreateDateTimeParameter(
				mainThreadTriangle,
				() => mainThreadTriangle.PointA.DateTime,
				value =>
				{
					mainThreadTriangle.PointA.DateTime = value;
					// Raising the main-thread points-updated event after each write lets
					// subscribers of that event react to the edit.
					mainThreadTriangle.RaisePointsUpdatedFromMainThread();
				});
			yield return _drawingParameterViewModelFactory.CreatePriceParameter(
				mainThreadTriangle,
				() => mainThreadTriangle.PointA.Price,
				value =>
				{
					mainThreadTriangle.PointA.Price = value;
					mainThreadTriangle.RaisePointsUpdatedFromMainThread();
				});
			yield return _drawingParameterViewModelFactory.CreateHeader(MobileStrings.Coordinate2);
			yield return _drawingParameterViewModelFactory.CreateDateTimeParameter(
				mainThreadTriangle,
				() => mainThreadTriangle.PointB.DateTime,
				value =>
				{
					mainThreadTriangle.PointB.DateTime = value;
					mainThreadTriangle.RaisePointsUpdatedFromMainThread();
				});
			yield return _drawingParameterViewModelFactory.CreatePriceParameter(
				mainThreadTriangle,
				() => mainThreadTriangle.PointB.Price,
				value =>
				{
					mainThreadTriangle.PointB.Price = value;
					mainThreadTriangle.RaisePointsUpdatedFromMainThread();
				});
			yield return _drawingParameterViewModelFactory.CreateHeader(MobileStrings.Coordinate3);
			yield return _drawingParameterViewModelFactory.CreateDateTimeParameter(
				mainThreadTriangle,
				() => mainThreadTriangle.PointC.DateTime,
				value =>
				{
					mainThreadTriangle.PointC.DateTime = value;
					mainThreadTriangle.RaisePointsUpdatedFromMainThread();
				});
			yield return _drawingParameterViewModelFactory.CreatePriceParameter(
				mainThreadTriangle,
				() => mainThreadTriangle.PointC.Price,
				value =>
				{
					mainThreadTriangle.PointC.Price = value;
					// The setter writes the price first and then raises the event, so listeners
					// see the new value.
					mainThreadTriangle.RaisePointsUpdatedFromMainThread();
				});
		}
	}
}
