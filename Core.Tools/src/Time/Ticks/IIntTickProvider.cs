/*
 * Exposes a milliseconds count as an int; ILongTickProvider gives the long form.
 */
namespace Core.Tools.Time.Ticks
{
    public interface IIntTickProvider
    {
        int MillisecondsCount { get; }
    }
}
