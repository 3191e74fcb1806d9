/*
 * Holds minimum and maximum drop counts for monsters, jewels and essence, plus a map from an int
 * key to lists of item rate entries.
 */
using System.Collections.Generic;

public class ConfigDropBox
{
	public ConfigDropBox() { }

	public int monsterMin { get; private set; }
	public int monsterMax { get; private set; }

	public int jewelMin { get; private set; }
	public int jewelMax { get; private set; }

	public int essenceMin { get; private set; }
	public int essenceMax { get; private set; }

	public Dictionary<int, List<PB.PropertyItemRateBean>> dropBoxCampaignMap;
}
