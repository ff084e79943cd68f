/*
 * Marker interface that lets the text box's interaction strategy be injected by its own type.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
    public interface ITextInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
