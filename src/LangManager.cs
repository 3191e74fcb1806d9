using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Texts by key. Each language is one JSON object (key to text) in the lang bundle, named after
/// getLangName. English holds every text and the other languages only the ones that differ, so a
/// key missing from the current language reads the English text; a key missing from both reads
/// "TID." + key, which TextLocalizer shows as a missing text.
/// </summary>
public class LangManager
{
	public const string MISSING_PREFIX = "TID.";
	private const LangConfig.LangType BASE_LANG = LangConfig.LangType.l_en;

	private static LangManager _inst;
	public static LangManager inst {
		get {
			if (_inst == null) _inst = new LangManager();
			return _inst;
		}
	}

	private Dictionary<LangConfig.LangType, Dictionary<string, string>> _texts = new Dictionary<LangConfig.LangType, Dictionary<string, string>>();
	private LangConfig.LangType _currentLang = BASE_LANG;

	public static string getLangName(LangConfig.LangType lang)
	{
		switch (lang) {
			case LangConfig.LangType.l_zh: return "zh_CN";
			case LangConfig.LangType.l_zhtw: return "zh_TW";
			default: return "en_US";
		}
	}

	/// <summary>
	/// Reads the language (and English under it) and makes it current. With onlyAtHand a text
	/// file that no loaded bundle holds yet is skipped and what was read before stays, which is
	/// how the first call, before the bundles are loaded, works.
	/// </summary>
	public void load(LangConfig.LangType lang, bool onlyAtHand = false)
	{
		read(BASE_LANG, onlyAtHand);
		if (lang != BASE_LANG) read(lang, onlyAtHand);
		_currentLang = lang;
	}

	private void read(LangConfig.LangType lang, bool onlyAtHand)
	{
		string name = getLangName(lang);
		if (onlyAtHand && !ResManager.instance.contain(name)) return;
		TextAsset asset = ResManager.instance.loadAsset<TextAsset>(name);
		_texts[lang] = JsonConvert.DeserializeObject<Dictionary<string, string>>(asset.text);
	}

	public void setCurrentLang(LangConfig.LangType lang)
	{
		_currentLang = lang;
	}

	/// <summary>
	/// Formats the text with string.Format, so {0} takes the first argument.
	/// </summary>
	public string getText(string key, params object[] args)
	{
		string text;
		if (!find(_currentLang, key, out text) && !find(BASE_LANG, key, out text)) {
			return MISSING_PREFIX + key;
		}
		return args == null || args.Length == 0 ? text : string.Format(text, args);
	}

	private bool find(LangConfig.LangType lang, string key, out string text)
	{
		text = null;
		Dictionary<string, string> texts;
		return _texts.TryGetValue(lang, out texts) && texts.TryGetValue(key, out text);
	}
}
