/*
 * Declares a boolean check of an application version string against an API version string.
 */
namespace Mobile.Infrastructure.Application.ApplicationVersion
{
    public interface IApplicationVersionComparer
    {
        bool CheckApplicationVersion(string applicationVersion, string apiVersion);
    }
}
