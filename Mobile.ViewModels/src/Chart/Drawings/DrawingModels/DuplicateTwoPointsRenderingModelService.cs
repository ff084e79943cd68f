using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels
{
	/// <summary>
	/// A duplicate is placed at the original's pixel position shifted right and down by a fixed
	/// offset, so that it does not hide the original.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IDuplicateTwoPointsRenderingModelService))]
	public sealed class DuplicateTwoPointsRenderingModelService : IDuplicateTwoPointsRenderingModelService
	{
		public T Duplicate<T>(IUIThreadTransformationsProvider uiThreadTransformationsProvider, IPoint startPoint, IPoint endPoint,
			Func<PixelCoordinates, PixelCoordinates, T> func)
		{
			return func(DuplicateOffset.Shift(uiThreadTransformationsProvider.GetPixelCoordinates(startPoint)),
				DuplicateOffset.Shift(uiThreadTransformationsProvider.GetPixelCoordinates(endPoint)));
		}
	}

	internal static class DuplicateOffset
	{
		public static PixelCoordinates Shift(PixelCoordinates pixelCoordinates)
		{
			var offset = 20d.ToPixels();
			return new PixelCoordinates(pixelCoordinates.X + offset, pixelCoordinates.Y + offset);
		}
	}
}
