/*
 * Lists the app's supported languages, each as a short code paired with a culture name, in a fixed
 * order.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Mobile.Domain.Localization
{
	public static class MobileLanguages
	{
		[CanBeNull]
		private static ILanguage[] _languages;

		/// <summary>
		/// Built on first access and cached, so every later read returns the same array of 23
		/// entries, typed as IEnumerable. The third constructor argument is true only for the ar
		/// entry.
		/// </summary>
		public static IEnumerable<ILanguage> Languages =>
			_languages ?? (_languages = new ILanguage[]
			{
				new Language("en", "en-US", false),
				new Language("ru", "ru-RU", false),
				new Language("pt", "pt-PT", false),
				new Language("es", "es-ES", false),
				new Language("fr", "fr-FR", false),
				new Language("it", "it-IT", false),
				new Language("el", "el-GR", false),
				new Language("tr", "tr-TR", false),
				new Language("de", "de-DE", false),
				new Language("hu", "hu-HU", false),
				new Language("pl", "pl-PL", false),
				new Language("ko", "ko-KR", false),
				new Language("zh", "zh-Hans", false),
				new Language("ja", "ja-JP", false),
				new Language("vi", "vi-VN", false),
				new Language("ar", "ar-SA", true),
				new Language("cs", "cs-CZ", false),
				new Language("sl", "sl-SI", false),
				new Language("sk", "sk-SK", false),
				new Language("sr", "sr-Latn-RS", false),
				new Language("th", "th-TH", false),
				new Language("id", "id-ID", false),
				new Language("ms", "ms-MY", false)
			});
	}
}
