/*
 * Exposes a milliseconds count as a long, the wider counterpart of IIntTickProvider.
 */
namespace Core.Tools.Time.Ticks
{
    public interface ILongTickProvider
    {
        long MillisecondsCount { get; }
    }
}
