/*
 * Thin strategy over the channel's frame shape. Tap tests are passed to the shape itself. Settings
 * updates store the line parameters and the extension flag, which widens the shape's tap range.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
	[Export(InstanceKind.Singleton, typeof(IEquidistantPriceChannelFrameInteractionStrategy))]
	public sealed class EquidistantPriceChannelFrameInteractionStrategy : IEquidistantPriceChannelFrameInteractionStrategy
	{
		public bool IsTapped(IEquidistantPriceChannelFrameShape equidistantPriceChannelFrameShape, PixelCoordinates pixelCoordinates)
		{
			return equidistantPriceChannelFrameShape.IsTapped(pixelCoordinates);
		}

		public void UpdateRenderingModelSettings(IEquidistantPriceChannelFrameShape equidistantPriceChannelFrameShape, bool extendToInfinity,
			LineParameters lineParameters)
		{
			equidistantPriceChannelFrameShape.ExtendToInfinity = extendToInfinity;
			equidistantPriceChannelFrameShape.LineParameters = lineParameters;
		}
	}
}
