/*
 * Builds a copy of a three-point drawing. Each chart point is converted to pixels by the
 * transformations provider and passed through the same DuplicateOffset.Shift, and the three
 * shifted positions go to func, which decides what model is returned.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels
{
	[Export(InstanceKind.Singleton, typeof(IDuplicateThreePointsRenderingModelService))]
	public sealed class DuplicateThreePointsRenderingModelService : IDuplicateThreePointsRenderingModelService
	{
		public T Duplicate<T>(IUIThreadTransformationsProvider uiThreadTransformationsProvider, IPoint pointA, IPoint pointB,
			IPoint pointC, Func<PixelCoordinates, PixelCoordinates, PixelCoordinates, T> func)
		{
			return func(DuplicateOffset.Shift(uiThreadTransformationsProvider.GetPixelCoordinates(pointA)),
				DuplicateOffset.Shift(uiThreadTransformationsProvider.GetPixelCoordinates(pointB)),
				DuplicateOffset.Shift(uiThreadTransformationsProvider.GetPixelCoordinates(pointC)));
		}
	}
}
