using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.ViewModels.Services.Deeplink;

namespace Mobile.Infrastructure.DeepLinks
{
    /// <summary>
    /// Absolute links point to the app's deep link host; the path holds the relative link, so the
    /// universal parser finds its prefix there. An account link is "?acc=login[&amp;plant=id]".
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDeeplinkCreator))]
    public class DeeplinkCreator : IDeeplinkCreator
    {
        private readonly IBuildConfiguration _buildConfiguration;

        public DeeplinkCreator(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public string CreateAbsolute(int accountLogin, string plantId = null)
        {
            var relativeLink = $"?acc={accountLogin}" + (string.IsNullOrEmpty(plantId) ? string.Empty : $"&plant={plantId}");
            return CreateAbsolute(relativeLink);
        }

        public string CreateAbsolute(string relativeLink)
        {
            return $"https://{_buildConfiguration.DeeplinkHost}/{(relativeLink ?? string.Empty).TrimStart('/')}";
        }

        public string CreateAbsolute()
        {
            return CreateAbsolute(string.Empty);
        }
    }
}
