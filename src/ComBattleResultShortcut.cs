/*
 * Handles the battle-result shortcut buttons for world map, home and next level. Start sets their
 * localized labels and tutorial names and routes every click through one handler. The world-map
 * button returns to the world map for team type 1 and to the instance map otherwise. Next level
 * works out its destination from the finished battle's team type.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComBattleResultShortcut : ComponentBase {
		public Button worldmapBtn;
		public Button homeBtn;
		public Button nextLevel;
		
		public Text worldmapLabel;
		public Text homeLabel;
		public Text nextLevelLabel;
		
		void Start () {
			EventTriggerListener.Get(worldmapBtn.gameObject).onClick = onClick;
			EventTriggerListener.Get(homeBtn.gameObject).onClick = onClick;
			EventTriggerListener.Get(nextLevel.gameObject).onClick = onClick;
			
			ViewMgr.setButtonLabel(worldmapBtn, LangManager.inst.getText("BATTLE_RESULT_BTN_MAP"));
			ViewMgr.setButtonLabel(homeBtn, LangManager.inst.getText("BATTLE_RESULT_BTN_HOME"));
			ViewMgr.setButtonLabel(nextLevel, LangManager.inst.getText("BATTLE_RESULT_BTN_NEXT"));
			
			ComTutorialName.setName(nextLevel.gameObject,"_battleResult_next",true);
			ComTutorialName.setName(homeBtn.gameObject,"_battleResult_home",true);
			ComTutorialName.setName(worldmapBtn.gameObject,"_battleResult_world",true);
		}
		
		private void onClick(GameObject go) {
			if (go == worldmapBtn.gameObject) {
				GameBattleStatus bs=GameData.getInst().battleStatus;
				// Any team type other than 1, including unknown ones, goes to the instance map.
				switch(bs.currentTeam.teamType){
				case 1://普通world发起
					Helper.changeScene("worldMap", false);
					break;
				default:
					Helper.changeScene("instanceMap", false);
					break;
				}
			}
			else if (go == homeBtn.gameObject) {

				Helper.changeScene("gameMainMenu", false);
			}
			else if (go == nextLevel.gameObject) {
				onNextBattle();
			}
		}

		private void onNextBattle() {

				int toMapId;
				int toMissionId;
				GameBattleStatus bs=GameData.getInst().battleStatus;
				switch(bs.currentTeam.teamType){
					case 1://普通world发起
						ConfigMap map= GamePropertyPool.inst.beanData.configMapMap[bs.mapId];
						// With 5 missions on the map, missionId 3 leads to mission 4, while
						// missionId 5 falls through to the next-map branch.
						if(bs.missionId<map.missions.Count){
							toMapId=map.id;
							toMissionId=bs.missionId+1;
						}
						else{
							// On the last mission, goes to the first mission of map id + 1 if that
							// map is configured; otherwise it stays on the same map and mission.
							if(GamePropertyPool.inst.beanData.configMapMap.ContainsKey(map.id+1)){//已到本地图最后一关判断是否存在下一个地图 进入下个地图第一关
								toMapId=map.id+1;
								toMissionId=GamePropertyPool.inst.beanData.configMapMap[map.id+1].missions[0].id;
							}
							else{//最后一张地图 永远最后一关
								toMapId=map.id;
								toMissionId=bs.missionId;
							}
						}
						// Type 1 sets a PVE enter mode and loads the world map; types 2 to 5 are
						// set up the same way as play-again in ComBattleResultLeft.
						GameData.getInst().setEnterMode(GameData.ENTER_BATTLE_MODE.PVE,toMapId,toMissionId);
						Helper.changeScene("worldMap");
					break;
					case 2://竞技场发起
						GameData.getInst().setEnterMode(GameData.ENTER_BATTLE_MODE.PVP);
						Helper.changeScene("instanceMap");
					break;
					case 3://fb发起
						GameData.getInst().setEnterMode(GameData.ENTER_BATTLE_MODE.DUNGEON,bs.dungeonBean.dungeonId,bs.dungeonBean.level);
						Helper.changeScene("instanceMap");
					break;
					case 4://崛起战场发起
						GameData.getInst().setEnterMode(GameData.ENTER_BATTLE_MODE.EXPEDITION,bs.expeditionLevel);
						Helper.changeScene("instanceMap");
					break;
					case 5://广寒宫发起
						GameData.getInst().setEnterMode(GameData.ENTER_BATTLE_MODE.TOWER,bs.towerId,bs.towerLevel);
						Helper.changeScene("instanceMap");
					break;
				}
		}

		void OnGUI () {
		}
}
