/*
 * Four moving kinds valued 0 to 3; None is 0, so it is what an unset field of this type holds.
 */
namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public enum ShapeMovingInteractionKind
    {
        None,
        MoveVertically,
        MoveHorizontally,
        MoveVerticallyAndHorizontally,
    }
}
