namespace Mobile.LocalizedStrings
{
	/// <summary>
	/// Display names of symbols, assets and measurement units. No translations ship with the app
	/// (see SymbolsTranslations), so a name is shown as the server sends it.
	/// </summary>
	public static class SymbolNameTranslator
	{
		/// <summary>
		/// The flag tells whether an untranslated name may be shown as it is; every name is shown as it is here.
		/// </summary>
		public static string Translate(string name, bool returnNameIfNotTranslated)
		{
			if (string.IsNullOrEmpty(name))
			{
				return string.Empty;
			}

			return name;
		}
	}
}
