/*
 * Appends query parameters to URLs. Each public method checks once whether the URL already
 * contains "?" and passes that flag by reference through AddParameter, so the first added
 * parameter gets "?" and each later one gets "&". AddParameters returns null for a null URL and
 * strips trailing slashes. AddAuthTokenAndThemeParameters also strips trailing slashes and always
 * adds the platform source and the current theme, adding token and account only when they are
 * supplied.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Themes;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.MemberPerInstance, typeof(IAddParametersToUrlServiceIfNeeded))]
    public sealed class AddParametersToUrlServiceIfNeeded : IAddParametersToUrlServiceIfNeeded
    {
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IThemeProvider _themeProvider;

        public AddParametersToUrlServiceIfNeeded(IThemeProvider themeProvider, IPlatformKindProvider platformKindProvider)
        {
            _themeProvider = themeProvider;
            _platformKindProvider = platformKindProvider;
        }

        /// <summary>
        /// TrimEnd removes every trailing slash. For example, "x/y//" with ("a","1") and ("b","2")
        /// becomes "x/y?a=1&amp;b=2".
        /// </summary>
        public string AddParameters(string url, params (string name, string value)[] additionalParameters)
        {
            if (url == null)
            {
                return null;
            }

            if (url.EndsWith("/"))
            {
                url = url.TrimEnd('/');
            }

            return AddParametersWithoutTrimmingUrl(url, additionalParameters);
        }

        /// <summary>
        /// With no additional parameters the URL comes back unchanged. An existing query such as
        /// "x?a=1" plus ("b","2") gives "x?a=1&amp;b=2".
        /// </summary>
        public string AddParametersWithoutTrimmingUrl(string url, params (string name, string value)[] additionalParameters)
        {
            var containsParameters = url.Contains("?");
            foreach (var nameValuePair in additionalParameters)
            {
                (string name, string value) = nameValuePair;
                url = AddParameter(url, name, value, ref containsParameters);
            }

            return url;
        }

        /// <summary>
        /// Parameters are added in the order token, account, source, theme. A null token or login
        /// skips only that pair, while the lowercased source and the main-thread theme are always
        /// added.
        /// </summary>
        public string AddAuthTokenAndThemeParameters(string url, string oneTimeAuthToken, long? traderLogin = null)
        {
            if (url.EndsWith("/"))
            {
                url = url.TrimEnd('/');
            }

            var containsParameters = url.Contains("?");
            if (oneTimeAuthToken != null)
            {
                url = AddParameter(url, "token", oneTimeAuthToken, ref containsParameters);
            }
            if (traderLogin != null)
            {
                url = AddParameter(url, "account", traderLogin.ToString(), ref containsParameters);
            }
            url = AddParameter(url, "source", _platformKindProvider.GetStringForGetRequest().ToLower(), ref containsParameters);
            url = AddParameter(url, "theme", _themeProvider.MainThreadTheme.ToUrlParameterString(), ref containsParameters);

            return url;
        }

        /// <summary>
        /// After the first call the shared flag is true, so the next parameter is joined with
        /// "&amp;".
        /// </summary>
        private static string AddParameter(string url, string name, string value, ref bool containsParameters)
        {
            if (!containsParameters)
            {
                url += "?";
            }

            if (containsParameters)
            {
                url += "&";
            }

            containsParameters = true;

            return url + name + "=" + value;
        }
    }
}
