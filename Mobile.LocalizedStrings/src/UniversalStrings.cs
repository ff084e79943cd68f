using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Mobile.LocalizedStrings
{
	/// <summary>
	/// Texts shared by the deal and copy deal screens (UniversalStrings.resx), read in Culture, or in the current UI culture while
	/// Culture is null.
	/// </summary>
	public static class UniversalStrings
	{
		private static ResourceManager _resourceManager;

		private static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(UniversalStrings));

		public static CultureInfo Culture { get; set; }

		private static string Get([CallerMemberName] string key = null) => ResourceManager.GetString(key, Culture);

		public static string DID0 => Get();
		public static string OID0 => Get();
		public static string PID0 => Get();
	}
}
