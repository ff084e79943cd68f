using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels
{
	/// <summary>
	/// For drawings anchored at one point with a size in device-independent units: the copy keeps
	/// the size and is shifted like the other duplicates.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IDuplicateOnePointAndOneDevicePxPointRenderingModelService))]
	public sealed class DuplicateOnePointAndOneDevicePxPointRenderingModelService : IDuplicateOnePointAndOneDevicePxPointRenderingModelService
	{
		public T Duplicate<T>(IUIThreadTransformationsProvider uiThreadTransformationsProvider, IPoint startPoint, double widthInDp,
			double heightInDp, Func<PixelCoordinates, PixelCoordinates, T> func)
		{
			var start = DuplicateOffset.Shift(uiThreadTransformationsProvider.GetPixelCoordinates(startPoint));
			return func(start, new PixelCoordinates(start.X + widthInDp.ToPixels(), start.Y + heightInDp.ToPixels()));
		}
	}
}
