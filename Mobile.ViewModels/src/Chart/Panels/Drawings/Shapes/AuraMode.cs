/*
 * Three aura settings for shapes: none, standard or double width.
 */
namespace Mobile.ViewModels.Chart.Panels.Drawings.Shapes
{
    public enum AuraMode
    {
        None,
        Standard,
        DoubleWidth,
    }
}
