/*
 * Works out which route a webview post message belongs to. It parses the message as a JSON object
 * and tests the string in its "type" property against prefix patterns. Malformed JSON or a missing
 * type both log a developer error and give Unknown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.WebView
{
    [Export(typeof(IWebViewMessageTypeParser))]
    public class WebViewMessageRouteParser : IWebViewMessageTypeParser
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WebViewMessageRouteParser));

        /// <summary>
        /// The lookbehind (?&lt;!\S) requires the prefix to sit at the start of the string or after
        /// whitespace, and the end is not anchored. For example, "Automate/run" and "a Invite/x"
        /// match, while "xAutomate/run" does not. List order decides which route wins when both
        /// prefixes appear.
        /// </summary>
        private readonly List<(Regex Pattern, WebViewPostMessageRoute Type)> _patternTypePairs
            = new List<(Regex, WebViewPostMessageRoute)>
              {
                  (new Regex(@"(?<!\S)Automate\/"), WebViewPostMessageRoute.Automate),
                  (new Regex(@"(?<!\S)Invite\/"), WebViewPostMessageRoute.Invite)
              };

        public WebViewPostMessageRoute Parse(string message)
        {
            JObject jsonMessage;

            try
            {
                jsonMessage = JObject.Parse(message);
            }
            catch (JsonReaderException ex)
            {
                _logger.DevError($"Failed to parse json message from webview. Reason: {ex.Message}");
                return WebViewPostMessageRoute.Unknown;
            }

            // The null-conditional turns an absent "type" key into null instead of an exception.
            var postMessageType = jsonMessage["type"]?.Value<string>();

            if (postMessageType == null)
            {
                _logger.DevError("Failed to parse json message from webview. Reason: type is null");
                return WebViewPostMessageRoute.Unknown;
            }

            // Returns the route of the first pattern that matches, so "Invite/open" gives Invite.
            // DefaultIfEmpty makes a no-match case return Unknown explicitly rather than the
            // enum's default value.
            return _patternTypePairs
                .Where(pair => pair.Pattern.IsMatch(postMessageType))
                .Select(pair => pair.Type)
                .DefaultIfEmpty(WebViewPostMessageRoute.Unknown)
                .FirstOrDefault();
        }
    }
}
