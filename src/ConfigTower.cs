/*
 * Holds a tower and its levels, which are added one at a time through addLevel. Each level is
 * initialised with its tower and level data, and initWave can attach enemy wave data to it.
 * createEnemyWave builds monster waves from that data through ConfigMission.createEnemyWaveByList.
 */
using System.Collections.Generic;
using PB;

public class ConfigTower {
    public List<ConfigTowerLevel> levels { get; private set; }
    private PropertyTower _property;

    public ConfigTower(PropertyTower property) {
        this._property = property;
        levels = new List<ConfigTowerLevel>();
    }

    public int id { get { return _property.id; } }

    public void addLevel(ConfigTowerLevel level) {
        levels.Add(level);
    }
}

public class ConfigTowerLevel {
    private ConfigTower _configTower;
    private PropertyTowerLevel _property;
    private PropertyMission 		_propertyMissionEnemyInfo;

    public ConfigTowerLevel() {
    }

    public int level { get { return _property.level; } }
    /// <summary>
    /// Reads only the first cost entry, so the cost list must be non-empty.
    /// </summary>
    public PropertyItemBean cost { get { return _property.propertyCostList[0]; } }
    public List<PropertyItemBean> firstReward { get { return _property.propertyFirstRewardList; } }
    public List<PropertyItemBean> repeatReward { get { return _property.propertyRepeatRewardList; } }

    public void init(ConfigTower tower, PropertyTowerLevel level) {
        _configTower = tower;
        _property = level;
    }

    public void initWave(PropertyMission mission) {
        _propertyMissionEnemyInfo = mission;
    }

    public List<PropertyWave> getConfigWaveList(bool isRepeat) {
        // isRepeat does not change which list is returned.
        if (_propertyMissionEnemyInfo == null) {//fake position use config 14.11
            return GamePropertyPool.inst.beanData.getMissionData(1, 1).configWaveList;
        } else {
            return _propertyMissionEnemyInfo.propertyWaveList;
        }
    }

    public List<List<BeanMonster>> createEnemyWave(bool isRepeat) {
        return ConfigMission.createEnemyWaveByList(getConfigWaveList(isRepeat));
    }
}
