using System.Linq;

namespace Mobile.ViewModels.Accounts.Selector
{
    public static class CredentialsDescriptionComposer
    {
        /// <summary>
        /// Joins the parts that are neither null nor empty, e.g. ("1234", null, "USD") with " - "
        /// gives "1234 - USD".
        /// </summary>
        public static string ComposeWithSeparator(string separator, params string[] parts)
        {
            return string.Join(separator, parts.Where(part => !string.IsNullOrEmpty(part)));
        }
    }
}
