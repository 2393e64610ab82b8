// Stand-in for the SmartLocalization plug-in (LanguageManager, SmartCultureInfo): a small working replacement.
// It reads the chosen language's texts from the project's language files (src/Assets/SmartLocalizationLanguage,
// one "key=text" a line), starts in English, and gives null for a key that the file lacks.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
	public class SmartCultureInfo
	{
		public string languageCode;
	}

	public class LanguageManager
	{
		static LanguageManager instance;
		readonly Dictionary<string, string> texts = new Dictionary<string, string>();

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new LanguageManager();
					instance.ChangeLanguage("en");
				}
				return instance;
			}
		}

		public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

		public void ChangeLanguage(string languageCode)
		{
			texts.Clear();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "SmartLocalizationLanguage", "Language." + languageCode + ".txt")))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) texts[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
			CurrentlyLoadedCulture = new SmartCultureInfo { languageCode = languageCode };
		}

		public string GetTextValue(string key)
		{
			return texts.TryGetValue(key, out string text) ? text : null;
		}
	}
}
