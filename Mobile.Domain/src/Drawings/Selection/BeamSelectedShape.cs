/*
 * Selectable parts of a beam. Line is an alias of Frame, and BeamEnd is an alias of End.
 */
namespace Mobile.Domain.Drawings.Selection
{
    public enum BeamSelectedShape
    {
        Start = 0,
        Middle = 1,
        End = 2,
        Frame = 3,
        Line = Frame,
        BeamEnd = End,
    }
}
