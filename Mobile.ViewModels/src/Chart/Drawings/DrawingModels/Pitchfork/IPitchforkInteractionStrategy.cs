/*
 * An empty interface that names the pitchfork's interaction strategy; it adds no members.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
    public interface IPitchforkInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
