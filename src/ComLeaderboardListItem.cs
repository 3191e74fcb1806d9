/*
 * Fills one leaderboard row: rank, tier medal, avatar, name and score. With a user it shows that
 * user's data. Without one it builds a placeholder row whose id is "fake" plus a rank and whose
 * score is random. The visit button either uses cached visit data or fetches it from the server,
 * then opens UINormalMonsterList in visit mode for this row's uid.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ComLeaderboardListItem : ComponentBase
{
	public Image rankNumIcon;
	public Text rankTxt;
	public Image rankIconImg;
	public Image thumbImg;
	public Text nameTxt;
	public Image medelIcon;
	public Image medelBg;
	public Text medelTxt;
	public Text tierLevelTxt;
	public Button visitBtn;

	public string uid;
	public ComLeaderboardListItem(){
	}

	public void setLeaderboard(BeanLeaderBoardUser user, int rank = 0, String name = null){
		string modelName;

		if(user!=null){
			// A real user overrides the rank and name arguments.
			rank = user.rank;
			name = user.name;
			uid = user.uid;
		}else{
			// Placeholder rows take a zero-based index and show it one-based. For example, 0
			// becomes rank 1 and uid "fake1".
			rank++;
			uid = "fake" + rank;
		}

		this.rankTxt.text = rank.ToString();
		// Ranks below 4 show the "num_leaderboard_" image instead of the number text.
		if(rank <4){
			this.rankTxt.gameObject.SetActive(false);
			this.rankNumIcon.gameObject.SetActive(true);
			IconMgr.setIconInImage(this.rankNumIcon,"num_leaderboard_" + rank, true, true);
		}else{
			this.rankTxt.gameObject.SetActive(true);
			this.rankNumIcon.gameObject.SetActive(false);
		}

		// A placeholder score is (10 - rank) * 100000 plus a random 0 to 99999. For example, rank
		// 3 gives 700000 to 799999.
		var score = user==null?((10-rank)*100000 + UnityEngine.Random.Range(0,100000)):user.score;
		ConfigPVPTierLevel tierLevel = GamePropertyPool.inst.beanData.configPVP.getTier(score);
		this.tierLevelTxt.text = string.Empty;

		// The medal index counts down from the number of tiers. For example, with 5 tiers, tier id
		// 2 uses "icon_medal_3".
		IconMgr.setIconInImage(this.rankIconImg,"icon_medal_"+(GamePropertyPool.inst.beanData.configPVP.tierList.Count-tierLevel.tierConfig.id), false, true);
		// A sub-level numeral appears only for tiers with more than one level, and only for levels
		// 1 to 3.
		if(tierLevel.tierConfig.levelList.Count>1){
			switch(tierLevel.level){
			case 1:
				this.tierLevelTxt.text = "I";
				break;
			case 2:
				this.tierLevelTxt.text = "II";
				
				break;
			case 3:
				this.tierLevelTxt.text = "III";
				break;
			default:
				this.tierLevelTxt.text = string.Empty;
				break;
				
			}
		}
		// The player's own row uses their leader icon and hides the visit button.
		if(uid == GameUser.inst.uid){
			modelName = GameUser.inst.PvELeader.icon;
			IconMgr.setIconInImage(this.thumbImg, modelName, false, true);
			this.visitBtn.gameObject.SetActive(false);
		}else{
			this.visitBtn.gameObject.SetActive(true);
			if(user==null || user.icon==null){
				modelName = GameUser.inst.PvELeader.icon;
				IconMgr.setIconInImage(this.thumbImg, modelName, false, true);
			}else{
				modelName = user.icon;
				// Loads the user's avatar, with the player's leader icon as the fallback image.
				IconMgr.setUserAvatarInImage(this.thumbImg, modelName,GameUser.inst.PvELeader.icon, false, false);
			}

		}


		this.nameTxt.text = name;
		this.medelTxt.text = score.ToString();
		ViewMgr.setButtonLabel(this.visitBtn,LangManager.inst.getText("UI_NORMAL_LEADERBOARD_VISIT_BTN"));
		// Assigning onClick replaces the earlier handler, so refilling a row does not stack
		// listeners.
		EventTriggerListener.Get(this.visitBtn.gameObject).onClick = this.OnButtonClick;

	}

	private void Start(){}

	private void Update(){}
	
	private void OnGUI(){}

	//Event
	protected void OnButtonClick(GameObject go)
	{
		if(go == this.visitBtn.gameObject){
			ModelVisit modelVisit = GameUser.inst.modelVisit;
			// Cached visit data gets the displayed name before the monster list opens.
			if(modelVisit.getBeanVIsit(this.uid)!=null){
				modelVisit.getBeanVIsit(this.uid).userName = this.nameTxt.text;
				this.goVisit();
			}else{
				ViewMgr.showLoading();
				// Without cached data, loading is shown until the server fetch completes, and then
				// the visit opens.
				modelVisit.getBeanVisitFromServer(this.uid,()=>{
					ViewMgr.hideLoading();
					this.goVisit ();
				});
			}

		}
	}


	private void goVisit(){

		// Selects the visit data for this uid and names it from the row text before the list opens
		// in visit mode.
		GameUser.inst.modelVisit.setCurrent(this.uid);
		GameUser.inst.modelVisit.currentBeanVisit.userName = this.nameTxt.text;

		UINormalMonsterList.isVisitMode = true;
		ViewMgr.Open<UINormalMonsterList> ();
	}
}
