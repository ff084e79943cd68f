/*
 * How a drawing is placed. Manual is another name for ManualPlacement.
 */
namespace Mobile.Domain.Drawings.PlacementMode
{
    public enum DrawingPlacementMode
    {
        DefaultPlacement = 0,
        ManualPlacement = 1,
        Manual = ManualPlacement,
        Chart = 2,
        DraggableHandler = 3,
    }
}
