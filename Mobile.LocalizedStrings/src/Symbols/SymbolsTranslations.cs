using System.Globalization;

namespace Mobile.LocalizedStrings.Symbols
{
	/// <summary>
	/// The culture in which symbol names are translated; null means the current UI culture.
	/// </summary>
	public static class SymbolsTranslations
	{
		public static CultureInfo Culture { get; set; }
	}
}
