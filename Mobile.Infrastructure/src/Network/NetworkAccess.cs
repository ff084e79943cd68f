/*
 * Levels of network access numbered 0 to 4; Unknown, at 0, is the default.
 */
namespace Mobile.Infrastructure.Network
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }
}
