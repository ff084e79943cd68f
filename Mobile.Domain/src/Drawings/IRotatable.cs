/*
 * A drawing that rotates clockwise or counterclockwise.
 */
namespace Mobile.Domain.Drawings
{
    public interface IRotatable
    {
        void Rotate(RotationDirection rotationDirection);
    }
}
