/*
 * Read-only switches telling callers whether test tools and development-only features should be
 * shown.
 */
namespace Core.Tools.Application.Configuration
{
    public interface IShowDevelopmentFeatures
    {
        bool ShowTestTools { get; }
        bool ShowDevelopmentFeatures { get; }
    }
}
