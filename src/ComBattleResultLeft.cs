/*
 * Wires the battle-result screen's play-again and monster buttons to one click handler, sets their
 * localized labels and tutorial names, and shows the monster button only once tutorial step 1024
 * is done. Play-again reads the finished battle's team type from GameData's battle status. Type 1
 * builds a new battle status for the same map and mission and opens the pre-battle popups. Types 2
 * to 5 set an enter mode with the battle's parameters and load the instance map scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ComBattleResultLeft : ComponentBase {
		
		public Button playAgainBtn;
		public Button monsterBtn;
		public Text palyAgainLabel;
		public Text monsterLabel;
		
		// Use this for initialization
		void Start () {
			EventTriggerListener.Get(playAgainBtn.gameObject).onClick = onClick;
			EventTriggerListener.Get(monsterBtn.gameObject).onClick = onClick;
			
			ViewMgr.setButtonLabel(playAgainBtn,LangManager.inst.getText("BATTLE_RESULT_BTN_AGAIN"));
			ViewMgr.setButtonLabel(monsterBtn, LangManager.inst.getText("BATTLE_RESULT_BTN_MONSTER"));

			ComTutorialName.setName(monsterBtn.gameObject,"_battleResult_monster",true);
			ComTutorialName.setName(playAgainBtn.gameObject,"_battleResult_again",true);
			
			if (GameUser.inst.modelTutorial.isStepDone(1024, true)) {
				monsterBtn.gameObject.SetActive(true);
			}
			else {
				monsterBtn.gameObject.SetActive(false);
			}
		}

		private void onClick(GameObject go) {
			if (go == playAgainBtn.gameObject) {
				GameBattleStatus bs=GameData.getInst().battleStatus;
				// Team types outside 1 to 5 match no case, so the click then does nothing.
				switch(bs.currentTeam.teamType){
					case 1://普通world发起
						int mapId=GameData.getInst().battleStatus.mapId;
						int missionId=GameData.getInst().battleStatus.missionId;
						// The map and mission ids are read before createBattleStatus(-1) replaces
						// battleStatus, then applied to the new status.
						GameData.getInst().createBattleStatus(-1);
						GameData.getInst().battleStatus.setBattle(mapId,missionId);
						ViewMgr.Open<UIMonsterBg>();
						ViewMgr.Open<UIPopupPreBattle>();
						ViewMgr.Close<UIBoxReward>();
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
			else if (go == monsterBtn.gameObject) {

				Helper.changeScene("monsters");
			}
		}	
		
		void OnGUI () {
		}
}
