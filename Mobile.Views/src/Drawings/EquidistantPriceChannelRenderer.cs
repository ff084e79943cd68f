/*
 * Declares EquidistantPriceChannelRenderer as a sealed class that implements
 * IEquidistantPriceChannelRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class EquidistantPriceChannelRenderer : IEquidistantPriceChannelRenderer
    {
    }
}
