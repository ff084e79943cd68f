/*
 * Marks a ray as a main-thread beam, adding no members.
 */
namespace Mobile.Domain.Drawings.Beam
{
    public interface IMainThreadRay : IMainThreadBeam
    {
    }
}
