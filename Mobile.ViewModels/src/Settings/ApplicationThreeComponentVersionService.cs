using System.Linq;
using Mobile.Domain.Application.Configuration;

namespace Mobile.ViewModels.Settings
{
    /// <summary>The app's version as the settings show it: the build's version to its third component (5.0.65534).</summary>
    public sealed class ApplicationThreeComponentVersionService : IApplicationThreeComponentVersionService
    {
        public ApplicationThreeComponentVersionService(IBuildConfiguration buildConfiguration)
        {
            Version = string.Join(".", buildConfiguration.Version.Split('.').Take(3));
        }

        public string Version { get; }
    }
}
