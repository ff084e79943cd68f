/*
 * Splits a URL into query and fragment parameter dictionaries. ParceUrl cuts the string apart, and
 * each part goes through the shared pair parser.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Services
{
    public class UriParsingService : IUriParsingService
    {
        public Dictionary<string, string> ParceFragment(string fragment)
        {
            return ParceParameters(fragment, '#');
        }

        public Dictionary<string, string> ParceQuery(string query)
        {
            return ParceParameters(query, '?');
        }

        public UriParcingResult ParceUrl(string url)
        {
            // The fragment is cut first, so a '?' after '#' stays in it. For example,
            // "x?a=1#b=2&c" gives query {a: "1"} and fragment {b: "2", c: ""}. The url must not be
            // null.
            var fragmentStart = url.IndexOf('#');
            var fragment = fragmentStart < 0 ? string.Empty : url.Substring(fragmentStart + 1);
            var withoutFragment = fragmentStart < 0 ? url : url.Substring(0, fragmentStart);
            var queryStart = withoutFragment.IndexOf('?');
            var query = queryStart < 0 ? string.Empty : withoutFragment.Substring(queryStart + 1);
            return new UriParcingResult(ParceQuery(query), ParceFragment(fragment));
        }

        /// <summary>
        /// Splits "a=1&amp;b=2" into unescaped pairs; a key without '=' maps to an empty string.
        /// </summary>
        private static Dictionary<string, string> ParceParameters(string text, char prefix)
        {
            var result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(text))
            {
                return result;
            }
            // TrimStart drops leading prefix characters, so "?a=1" and "a=1" parse alike. Empty
            // pieces, as in "a=1&&b=2", are skipped.
            foreach (var pair in text.TrimStart(prefix).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the first '=' splits the pair: "a=b=c" gives key "a" with value "b=c".
                var separator = pair.IndexOf('=');
                var key = Uri.UnescapeDataString(separator < 0 ? pair : pair.Substring(0, separator));
                // '+' becomes a space only in values, and a repeated key keeps its last value.
                result[key] = separator < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(separator + 1).Replace('+', ' '));
            }
            return result;
        }
    }
}
