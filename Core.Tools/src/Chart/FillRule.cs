/*
 * Names the two fill rules, even-odd and nonzero, that decide which regions of a path are filled.
 */
namespace Core.Tools.Chart
{
    public enum FillRule
    {
        EvenOdd,
        Nonzero
    }
}
