/*
 * Gives the channel placement strategy its own resolvable type; it adds no members to
 * IDrawingPlacementStrategy.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
    public interface IEquidistantPriceChannelPlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
