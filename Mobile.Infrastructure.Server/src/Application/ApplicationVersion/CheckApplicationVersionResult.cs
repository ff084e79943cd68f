/*
 * Version check outcomes. Succeed and ApplicationIsNotCompatible are aliases sharing the values of
 * Success and VersionMismatch.
 */
namespace Mobile.Infrastructure.Server.Application.ApplicationVersion
{
    public enum CheckApplicationVersionResult
    {
        Success = 0,
        ConnectionError,
        VersionMismatch,
        OtherError,
        Succeed = Success,
        ApplicationIsNotCompatible = VersionMismatch,
    }
}
