/*
 * Turns a URI's query string into a dictionary of unescaped names and values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Infrastructure.Http
{
    public static class PclHttpUtility
    {
        public static Dictionary<string, string> ParseQueryString(System.Uri uri)
        {
            // Pieces that do not split into exactly two parts are dropped, so "a=1&b&c=x=y" yields
            // only a→1. A repeated name makes ToDictionary throw. An empty query gives a single
            // empty piece and therefore an empty dictionary.
            return uri.Query.Substring(uri.Query.IndexOf('?') + 1).Split('&')
                           .Select(o => o.Split('='))
                           .Where(items => items.Count() == 2)
                           .ToDictionary(pair => Uri.UnescapeDataString(pair[0]),
                                         pair => Uri.UnescapeDataString(pair[1]));
        }
    }
}
