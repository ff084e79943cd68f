/*
 * Parses a fragment or a query into a string dictionary, and a full URL into a result object.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Services
{
    public interface IUriParsingService
    {
        Dictionary<string, string> ParceFragment(string fragment);

        Dictionary<string, string> ParceQuery(string query);

        UriParcingResult ParceUrl(string url);
    }
}
