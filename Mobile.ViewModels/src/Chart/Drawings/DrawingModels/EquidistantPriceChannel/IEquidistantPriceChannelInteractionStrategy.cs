/*
 * Gives the channel interaction strategy its own injectable type; it adds no members.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
    public interface IEquidistantPriceChannelInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
