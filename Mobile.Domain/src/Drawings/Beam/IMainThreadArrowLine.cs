/*
 * Marks an arrow line as a main-thread beam, adding no members.
 */
namespace Mobile.Domain.Drawings.Beam
{
    public interface IMainThreadArrowLine : IMainThreadBeam
    {
    }
}
