/*
 * Reads the value of a "token=" entry from the query of an absolute URL, splitting on '&' or ';'.
 * It returns (false, empty) when no entry is found.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.ViewModels.CId.WebView;

namespace Mobile.Infrastructure.Connection.OAuth
{
    [Export(InstanceKind.SingleInstance, typeof (IOAuthTokenExtractor))]
    public sealed class OAuthTokenExtractor : IOAuthTokenExtractor
    {
        private const string Token = "token=";
        private static readonly char[] _separators = {'&', ';'};

        public (bool, string) TryGetToken(string url)
        {
            var query = new Uri(url, UriKind.Absolute).Query;
            var parts = query.TrimStart('?').Split(_separators, StringSplitOptions.RemoveEmptyEntries);
            
            // Scans from the end, so the last token wins: "?a=1&token=x;token=y" yields "y".
            foreach (var part in parts.Reverse())
            {
                if (part.StartsWith(Token))
                {
                    return (true, part.AsSpan(Token.Length).ToString());
                }
            }
            
            return (false, string.Empty);
        }
    }
}
