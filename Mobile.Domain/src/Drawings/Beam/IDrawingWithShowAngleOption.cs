/*
 * A settable flag for drawings that can show their angle.
 */
namespace Mobile.Domain.Drawings.Beam
{
    public interface IDrawingWithShowAngleOption
    {
        bool ShowAngle { get; set; }
    }
}
