/*
 * Declares ObliqueLevelsRenderer as a sealed class that implements IObliqueLevelsRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class ObliqueLevelsRenderer : IObliqueLevelsRenderer
    {
    }
}
