/*
 * Maps a two-letter system language code to the code returned for ELRONEX, using a fixed table.
 * Most entries map to themselves, but a few do not: for example "en" gives "uk" and "vi" gives
 * "vn".
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    [Export(InstanceKind.Instance, typeof(IElronexLanguageTranslator))]
    public sealed class ElronexLanguageTranslator : IElronexLanguageTranslator
    {
        /// <summary>
        /// Keys are matched with the dictionary's default comparer, which is ordinal and
        /// case-sensitive. "de" is found, but "DE" is not.
        /// </summary>
        private readonly Dictionary<string, string> _languagesMap = new Dictionary<string, string>
        {
            {"pl", "pl"},
            {"de", "de"},
            {"it", "it"},
            {"fr", "fr"},
            {"ru", "ru"},
            {"zz", "ru"},
            {"es", "es"},
            {"zh", "zh"},
            {"ms", "ms"},
            {"ar", "ar"},
            {"id", "id"},
            {"th", "th"},
            {"ko", "ko"},
            {"tr", "tr"},
            {"en", "uk"},
            {"vi", "vn"}
        };

        public string TryTranslate(string systemLanguage)
        {
            return _languagesMap.GetItemOrDefault(systemLanguage);
        }
    }
}
