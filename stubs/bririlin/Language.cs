// Stand-in for the maker's framework (bririlin.unity.util): the language setting.
using System;

namespace bririlin.unity.util
{
	/// <summary>
	/// The display language, from the environment variable GAME_LANG, read on each call:
	/// unset (or empty) or "ja" is Japanese, "en" is English, anything else is another language.
	/// </summary>
	public static class Language
	{
		/// <summary>
		/// True when the language is Japanese.
		/// </summary>
		public static bool Japanese()
		{
			string lang = Current();
			return lang == null || lang == "ja";
		}

		/// <summary>
		/// True when the language is English.
		/// </summary>
		public static bool English()
		{
			return Current() == "en";
		}

		/// <summary>
		/// GAME_LANG, or null when it is unset or empty.
		/// </summary>
		private static string Current()
		{
			string lang = Environment.GetEnvironmentVariable("GAME_LANG");
			return string.IsNullOrEmpty(lang) ? null : lang;
		}
	}
}
