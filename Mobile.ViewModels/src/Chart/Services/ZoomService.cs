using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Scaling widens bars and gaps by the same factor and leaves the wick as it is; snapping rounds
	/// each width to whole pixels, keeping a bar and a wick at least one pixel wide.
	/// </summary>
	[Export(InstanceKind.SingleInstance, typeof(IZoomService))]
	public sealed class ZoomService : IZoomService
	{
		public ZoomParameters Scale(IZoomParameters zoomParameters, double scaleFactor)
		{
			return new ZoomParameters(zoomParameters.BarWidthPixels * scaleFactor,
				zoomParameters.DistanceBetweenBarsPixels * scaleFactor,
				zoomParameters.WickWidthPixels);
		}

		public ZoomParameters SnapToPixels(IZoomParameters zoomParameters)
		{
			return new ZoomParameters(Math.Max(1d, Math.Round(zoomParameters.BarWidthPixels)),
				Math.Max(0d, Math.Round(zoomParameters.DistanceBetweenBarsPixels)),
				Math.Max(1d, Math.Round(zoomParameters.WickWidthPixels)));
		}
	}
}
