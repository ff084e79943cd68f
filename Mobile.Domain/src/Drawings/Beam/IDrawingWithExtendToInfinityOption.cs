/*
 * A settable flag for drawings whose lines may extend to infinity.
 */
namespace Mobile.Domain.Drawings.Beam
{
    public interface IDrawingWithExtendToInfinityOption
    {
        bool ExtendToInfinity { get; set; }
    }
}
