/*
 * Turns a pixel spacing into whole bars, truncated and at least 1: 100 pixels over 30-pixel bars
 * gives 3.
 */
using System;

namespace Mobile.ViewModels.Chart.Extensions
{
	public static class ZoomParametersExtensions
	{
		public static int GetIndexDistanceForVerticalGridLines(
			this IZoomParameters zoomParameters,
			double pixelDistance)
		{
			var distanceInIndexes = checked((int) (pixelDistance / zoomParameters.TotalBarWidthPixels));
			
			return Math.Max(1, distanceInIndexes);
		}
	}
}
