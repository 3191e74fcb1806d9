/*
 * Wraps one map's data, builds its title and description text keys from the map id, and collects
 * its missions in the order they are added.
 */
using System.Collections.Generic;
using PB;

public class ConfigMap
{
    PropertyMap _map;

	public ConfigMap()
	{
        missions = new List<ConfigMission>();
    }

	public string title { get; private set; }
	public string description { get; private set; }
	public List<ConfigMission> missions { get; private set; }
    public int id { get { return _map.mapID; } }

    public void initFromProperty(PropertyMap data)
    {
        _map = data;
        // Map id 3 gives "chapterTitle_3" and "chapterDescription3".
        title = "chapterTitle_" + id;
        description = "chapterDescription" + id;
    }

    public void addMission(ConfigMission mission)
	{
		missions.Add(mission);
	}
}
