/*
 * Two-level connection speed classification: normal or slow.
 */
namespace Mobile.Domain.Connection
{
    public enum ConnectionSpeed
    {
        Normal,
        Slow
    }
}
