using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
	/// <summary>
	/// The channel's width in price turned into a vertical pixel distance at the start point's
	/// price (positive downwards, like screen Y).
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IEquidistantPriceChannelCalculateDistanceInPixelsService))]
	public sealed class EquidistantPriceChannelCalculateDistanceInPixelsService : IEquidistantPriceChannelCalculateDistanceInPixelsService
	{
		public double Calculate(IUIThreadEquidistantPriceChannel uiThreadEquidistantPriceChannel,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			var price = uiThreadEquidistantPriceChannel.StartPoint.Price.GetValueOrDefault();
			return uiThreadTransformationsProvider.GetPixelByPrice(price + uiThreadEquidistantPriceChannel.DistanceInPrice)
			       - uiThreadTransformationsProvider.GetPixelByPrice(price);
		}
	}
}
