/*
 * Aliases share values: Standard equals Normal, and Lowest and Future equal Low. Numeric order
 * does not follow priority, since High is 1 and Low is 2.
 */
namespace Core.Tools.Threading.Timers
{
    public enum TimerPriority
    {
        Normal,
        High,
        Low,

        Standard = Normal,
        Lowest = Low,
        Future = Low,
    }
}
