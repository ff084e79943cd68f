using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	/// <summary>
	/// The top-left corner, then the bottom-right corner, each as a header with its time and price.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IEllipseParametersFactory))]
	public sealed class EllipseParametersFactory : IEllipseParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

		public EllipseParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
		}

		public IEnumerable<INamedParameterViewModel> CreateParameters(IMainThreadEllipse ellipse)
		{
			// The headers name the ellipse's points by their edge handles (its top left point sets its left edge, its bottom
			// right point its right edge): the header titles only those.
			yield return _drawingParameterViewModelFactory.CreateEllipseCoordinatesHeader(RectangleSelectedShape.LeftCenter, ellipse);
			foreach (var parameter in CreatePoint(ellipse, () => ellipse.TopLeftPoint))
				yield return parameter;
			yield return _drawingParameterViewModelFactory.CreateEllipseCoordinatesHeader(RectangleSelectedShape.RightCenter, ellipse);
			foreach (var parameter in CreatePoint(ellipse, () => ellipse.BottomRightPoint))
				yield return parameter;
		}

		private IEnumerable<INamedParameterViewModel> CreatePoint(IMainThreadEllipse ellipse, Func<IPoint> point)
		{
			yield return _drawingParameterViewModelFactory.CreateDateTimeParameter(ellipse, () => point().DateTime, value =>
			{
				point().DateTime = value;
				ellipse.RaisePointsUpdatedFromMainThread();
			});
			yield return _drawingParameterViewModelFactory.CreatePriceParameter(ellipse, () => point().Price, value =>
			{
				point().Price = value;
				ellipse.RaisePointsUpdatedFromMainThread();
			});
		}
	}
}
