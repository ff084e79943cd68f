/*
 * Works out the centre a dragged shape may take, from its current centre and its
 * MovingInteractionKind, and returns whether any move is allowed.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    /// <summary>
    /// Moves a shape's centre only along the axes its moving kind allows; a shape that may not move
    /// refuses every move.
    /// </summary>
    public sealed class ShapeMovingStrategy : IShapeMovingStrategy
    {
        public bool TryMove(IShape shape, PixelCoordinates desiredCenterCoordinates, out PixelCoordinates newCenterCoordinates)
        {
            var center = shape.CenterPixelCoordinates;
            switch (shape.MovingInteractionKind)
            {
                // Vertical moves keep the current X, so a centre at (10,20) asked to go to (50,70)
                // ends at (10,70).
                case ShapeMovingInteractionKind.MoveVertically:
                    newCenterCoordinates = new PixelCoordinates(center.X, desiredCenterCoordinates.Y);
                    return true;
                case ShapeMovingInteractionKind.MoveHorizontally:
                    newCenterCoordinates = new PixelCoordinates(desiredCenterCoordinates.X, center.Y);
                    return true;
                case ShapeMovingInteractionKind.MoveVerticallyAndHorizontally:
                    newCenterCoordinates = desiredCenterCoordinates;
                    return true;
                // Any other kind reports the unchanged current centre, so the out value is still
                // assigned when false is returned.
                default:
                    newCenterCoordinates = center;
                    return false;
            }
        }
    }
}
