/*
 * Lists the four edges a child can dock to, numbered from Left as 0 to Bottom as 3.
 */
namespace Core.Tools.Chart
{
    public enum Dock
    {
        Left = 0,
        Top,
        Right,
        Bottom
    }
}
