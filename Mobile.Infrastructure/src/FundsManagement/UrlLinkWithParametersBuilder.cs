/*
 * Builds a URL by appending a query string of percent-encoded key=value pairs to a path that is
 * itself left unescaped.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.FundsManagement
{
    [Export(InstanceKind.Singleton, typeof(IUrlLinkWithParametersBuilder))]
    public class UrlLinkWithParametersBuilder : IUrlLinkWithParametersBuilder
    {
        public string Build(string path, Dictionary<string, string> parameters)
        {
            var stringParametersArray =
                parameters.Select(pair => System.Uri.EscapeDataString(pair.Key.NullToEmptyString())
                    + "=" + System.Uri.EscapeDataString(pair.Value.NullToEmptyString()))
                    .ToArray();

            // For example, path "a" with {x: "1 2"} gives "a?x=1%202". An empty dictionary still
            // yields a trailing "?". Null keys and values become empty strings before escaping.
            return path + "?" + string.Join("&", stringParametersArray);
        }
    }
}
