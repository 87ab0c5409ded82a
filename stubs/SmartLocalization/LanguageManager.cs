// Stand-in for Smart Localization's LanguageManager: reads Resources/Languages.txt and Resources/Language.<code>.txt from the build output.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SmartLocalization
{
	public class LanguageManager : MonoBehaviour
	{
		private static LanguageManager instance;

		public event Action<LanguageManager> OnChangeLanguage;

		private List<SmartCultureInfo> supportedLanguages = new List<SmartCultureInfo>();

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new GameObject("LanguageManager").AddComponent<LanguageManager>();
					foreach (string line in File.ReadAllLines(Resource("Languages.txt")))
					{
						string[] parts = line.Split('\t');
						instance.supportedLanguages.Add(new SmartCultureInfo(parts[0], parts[1], parts[2]));
					}
				}
				return instance;
			}
		}

		public static bool HasInstance
		{
			get { return instance != null; }
		}

		public int NumberOfSupportedLanguages
		{
			get { return supportedLanguages.Count; }
		}

		public Dictionary<string, string> RawTextDatabase { get; private set; } = new Dictionary<string, string>();

		public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

		public List<SmartCultureInfo> GetSupportedLanguages()
		{
			return supportedLanguages;
		}

		public void ChangeLanguage(string languageCode)
		{
			Dictionary<string, string> database = new Dictionary<string, string>();
			// Each line splits at its first '=' only, so values may hold '=', and a written
			// backslash followed by n becomes a newline.
			foreach (string line in File.ReadAllLines(Resource("Language." + languageCode + ".txt")))
			{
				string[] parts = line.Split('=', 2);
				database[parts[0]] = parts[1].Replace("\\n", "\n");
			}
			RawTextDatabase = database;
			CurrentlyLoadedCulture = supportedLanguages.Find(c => c.languageCode == languageCode);
			if (OnChangeLanguage != null)
			{
				OnChangeLanguage(this);
			}
		}

		public string GetTextValue(string key)
		{
			return RawTextDatabase.GetValueOrDefault(key);
		}

		private static string Resource(string file)
		{
			return Path.Combine(AppContext.BaseDirectory, "Resources", file);
		}
	}
}
