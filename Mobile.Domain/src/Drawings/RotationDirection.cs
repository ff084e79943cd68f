/*
 * Rotation direction: counterclockwise is 0 and clockwise is 1.
 */
namespace Mobile.Domain.Drawings
{
    public enum RotationDirection
    {
        Counterclockwise = 0,
        Clockwise = 1,
    }
}
