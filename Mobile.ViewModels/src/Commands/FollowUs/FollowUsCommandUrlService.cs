/*
 * Supplies one constant profile address for each of five social networks. Each getter returns a
 * compile-time constant, so the results never vary at runtime, and changing an address requires a
 * rebuild. FollowUsCommandFactory reads these addresses when it builds its commands.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Commands.FollowUs
{
    [Export(typeof(IFollowUsCommandUrlService))]
    public class FollowUsCommandUrlService : IFollowUsCommandUrlService
    {
        private const string FACEBOOK_URL = "https://m.facebook.com/examplevendor";
        private const string TWITTER_URL = "https://twitter.com/ExampleTradeApp";
        private const string TELEGRAM_URL = "https://t.me/ExampleTradeApp_Official";
        private const string LINKEDIN_URL = "https://www.linkedin.com/company/exampletradeapp";
        private const string INSTAGRAM_URL = "https://www.instagram.com/exampletradeapp.official/";

        public string GetFacebookUrl()
        {
            return FACEBOOK_URL;
        }

        public string GetTwitterUrl()
        {
            return TWITTER_URL;
        }

        public string GetTelegramUrl()
        {
            return TELEGRAM_URL;
        }

        public string GetLinkedInUrl()
        {
            return LINKEDIN_URL;
        }

        public string GetInstagramUrl()
        {
            return INSTAGRAM_URL;
        }
    }
}
