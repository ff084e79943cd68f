/*
 * Names two strategies, BlockLineHeight and MaxHeight, for stacking lines of text.
 */
namespace Core.Tools.Chart
{
    public enum LineStackingStrategy
    {
        BlockLineHeight,
        MaxHeight
    }
}
