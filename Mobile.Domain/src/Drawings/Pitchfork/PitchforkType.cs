/*
 * The three pitchfork variants: Andrews, Schiff and modified Schiff.
 */
namespace Mobile.Domain.Drawings.Pitchfork
{
    public enum PitchforkType
    {
        Andrews = 0,
        Schiff = 1,
        ModifiedSchiff = 2
    }
}
