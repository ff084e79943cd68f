/*
 * Reports the current UI culture as a bare language code for CId requests, reading the culture
 * service on each get.
 */
using System;
using Mobile.Domain.Localization;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    [Export(typeof(ICIdPreferredLanguageProvider))]
    public class CIdPreferredLanguageProvider : ICIdPreferredLanguageProvider
    {
        readonly Lazy<ICurrentCultureService> _currentCultureService;

        public CIdPreferredLanguageProvider(Lazy<ICurrentCultureService> currentCultureService)
        {
            // The constructor asserts that it runs on the main thread; the Lazy defers resolving
            // the culture service until PreferredLanguage is first read.
            ThreadAssert.IsMain();
            _currentCultureService = currentCultureService;
        }

        public string PreferredLanguage
        {
            get
            {
                var culture = _currentCultureService.Value.GetCurrentCultureName();
                var index = culture.IndexOf(Separator);
                // Keeps the text before the first hyphen: "en-US" gives "en", while "de" has no
                // hyphen and is returned whole.
                return index != NotFoundIndex ? culture.Substring(0, index) : culture;
            }
        }

        const int NotFoundIndex = -1;
        const char Separator = '-';
    }
}
