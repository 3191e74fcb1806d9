using Newtonsoft.Json;
using PB;
using UnityEngine;

/// <summary>
/// Holds the game tables. They ship in the data bundle as one JSON GamePropertyData, read after
/// the bundles are loaded.
/// </summary>
public class GamePropertyPool
{
	public const string DATA_ASSET = "GamePropertyData";

	private static GamePropertyPool _inst;
	public static GamePropertyPool inst {
		get {
			if (_inst == null) _inst = new GamePropertyPool();
			return _inst;
		}
	}

	public BeanGameProperty beanData { get; private set; }

	/// <summary>
	/// Builds a fresh BeanGameProperty on each call, since its maps are filled with Add. beanData is
	/// set before init runs because init already reads it (shop items look up their billing
	/// product, daily bonus items their drop box).
	/// </summary>
	public void LoadPropertyData()
	{
		TextAsset asset = ResManager.instance.loadAsset<TextAsset>(DATA_ASSET);
		GamePropertyData data = JsonConvert.DeserializeObject<GamePropertyData>(asset.text);
		beanData = new BeanGameProperty();
		beanData.init(data);
	}
}
