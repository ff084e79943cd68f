/*
 * Pairs the parsed query and fragment dictionaries of a URL.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Services
{
    public class UriParcingResult
    {
        /// <summary>
        /// Keeps both dictionaries as passed, without copying them.
        /// </summary>
        public UriParcingResult(Dictionary<string, string> query, Dictionary<string, string> fragment)
        {
            Query = query;
            Fragment = fragment;
        }

        public Dictionary<string, string> Query { get; }

        public Dictionary<string, string> Fragment { get; }
    }
}
