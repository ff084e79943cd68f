/*
 * Demo or live environment; Real is an alias for Live, so both equal 1.
 */
namespace Mobile.Domain.Account
{
    public enum EnvironmentType
    {
        Demo,
        Live,
        Real = Live
    }
}
