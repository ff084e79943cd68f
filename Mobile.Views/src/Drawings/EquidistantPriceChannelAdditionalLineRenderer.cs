/*
 * Declares EquidistantPriceChannelAdditionalLineRenderer as a sealed class implementing
 * IEquidistantPriceChannelAdditionalLineRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class EquidistantPriceChannelAdditionalLineRenderer : IEquidistantPriceChannelAdditionalLineRenderer
    {
    }
}
