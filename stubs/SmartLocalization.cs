// Working replacement for the SmartLocalization library (written from its callers in src/, not the
// library's code): loads Resources/Localization/Language.<code>.resx from the build output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace SmartLocalization
{
	public class SmartCultureInfo
	{
		public string languageCode;

		public SmartCultureInfo(string languageCode) { this.languageCode = languageCode; }
	}

	/// <summary>A MonoBehaviour on its own object, made on first Instance, starting in "en".</summary>
	public class LanguageManager : MonoBehaviour
	{
		static LanguageManager instance;
		Dictionary<string, string> texts = new Dictionary<string, string>();

		public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

		public static LanguageManager Instance {
			get {
				if (instance == null) {
					instance = new GameObject("LanguageManager").AddComponent<LanguageManager>();
					instance.ChangeLanguage("en");
				}
				return instance;
			}
		}

		public static void SetDontDestroyOnLoad() => DontDestroyOnLoad(Instance.gameObject);

		static string FileOf(string code) =>
			Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "Language." + code + ".resx");

		/// <summary>An unknown code keeps the current language.</summary>
		public void ChangeLanguage(string languageCode)
		{
			if (!File.Exists(FileOf(languageCode)))
				return;
			texts = XDocument.Load(FileOf(languageCode)).Root.Elements("data")
				.ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value"));
			CurrentlyLoadedCulture = new SmartCultureInfo(languageCode);
		}

		public void ChangeLanguage(SmartCultureInfo culture) => ChangeLanguage(culture.languageCode);

		public string GetTextValue(string key) => texts.TryGetValue(key, out var v) ? v : null;

		public SmartCultureInfo GetDeviceCultureIfSupported()
		{
			string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			return File.Exists(FileOf(code)) ? new SmartCultureInfo(code) : null;
		}
	}
}
