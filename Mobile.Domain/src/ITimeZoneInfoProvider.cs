/*
 * Exposes the local computer's time zone as a string.
 */
namespace Mobile.Domain
{
    public interface ITimeZoneInfoProvider
    {
        string LocalComputerTimeZone { get; }
    }
}
