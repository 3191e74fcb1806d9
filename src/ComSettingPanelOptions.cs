/*
 * Shows the player's sound, music, quality and language settings and applies each change to audio,
 * shaders or text loading. Every change is written to Session.userSettings and saved at once.
 * Start attaches the toggle listeners, copies the saved values into the controls and fills the
 * language dropdown from the table below.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComSettingPanelOptions:ComponentBase {
	public Toggle soundToggle;
	public Toggle musicToggle;
	public Toggle qualityToggle;
	public Dropdown languageDropdown;

	private class LanguagePair{
		public string name;
		public LangConfig.LangType type;

		public LanguagePair(string name, LangConfig.LangType type){
			this.name = name;
			this.type = type;
		}
	}

	/// <summary>
	/// The dropdown index maps straight back into this array, so its order is the order of the
	/// options.
	/// </summary>
	private static LanguagePair[] languages = new LanguagePair[]{
		new LanguagePair( "English", LangConfig.LangType.l_en ),
		new LanguagePair( "简体中文", LangConfig.LangType.l_zh ),
		new LanguagePair( "繁體中文", LangConfig.LangType.l_zhtw )
	};

	private void Start () {
		soundToggle.onValueChanged.AddListener( onSoundChange );
		musicToggle.onValueChanged.AddListener( onMusicChange );
		qualityToggle.onValueChanged.AddListener( onQualityChange );
		// The listeners are already attached here, so a saved value that differs from the toggle's
		// prefab state fires its handler, which reapplies the change and saves again.
		soundToggle.isOn = Session.userSettings.soundOn;
		musicToggle.isOn = Session.userSettings.musicOn;
		qualityToggle.isOn = Session.userSettings.qualityOn;

		List<Dropdown.OptionData> datas = new List<Dropdown.OptionData>();
		// Stays 0, the English entry, when the saved language matches no entry.
		int defaultSelectedIndex = 0;
		for(int i=0;i<languages.Length;i++){
			Dropdown.OptionData d = new Dropdown.OptionData();
			d.text = languages[i].name;
			datas.Add(d);
			if(Session.userSettings.language == languages[i].type){
				defaultSelectedIndex = i;
			}
		}

		languageDropdown.ClearOptions();
		languageDropdown.AddOptions(datas);
		languageDropdown.value = defaultSelectedIndex;
		// The value is set before the listener is attached, so restoring the saved language does
		// not trigger a reload.
		languageDropdown.onValueChanged.RemoveAllListeners();
		languageDropdown.onValueChanged.AddListener(onLanguageChanged);
	}

	private void onLanguageChanged(int selected){
		LangConfig.LangType newType = languages[selected].type;
		// Choosing the current language again is ignored. Otherwise the language is saved, load
		// runs with both flag values, the language becomes current and the session reloads.
		if(newType != Session.userSettings.language){
			Session.userSettings.language = newType;
			Session.userSettings.Save();
			LangManager.inst.load(newType, true);
            LangManager.inst.load(newType, false);
			LangManager.inst.setCurrentLang(newType);
			Session.ReLoadWithSameData();
		}
	}

	private void onSoundChange(bool isOn){
		AudioManager.inst.setSfxMute(!isOn);
		Session.userSettings.soundOn = isOn;
		Session.userSettings.Save();
	}

	private void onMusicChange(bool isOn){
		AudioManager.inst.setMusicMute(!isOn);
		Session.userSettings.musicOn = isOn;
		Session.userSettings.Save();
	}

	private void onQualityChange(bool isOn){
		Session.userSettings.qualityOn = isOn;
		Session.userSettings.Save();
		ShaderHelper.inst.onQualityChange();
	}
}
