/*
 * Immutable display-name and URL pair; PartnerInfo holds an array of these.
 */
namespace Mobile.Domain.Application.Configuration
{
    public class RedirectDestination
    {
        public RedirectDestination(string displayName, string url)
        {
            DisplayName = displayName;
            Url = url;
        }
        public string DisplayName { get; }
        public string Url { get; }
    }
}
