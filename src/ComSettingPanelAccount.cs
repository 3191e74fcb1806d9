/*
 * Account panel in settings. Start wires the account-info and transfer buttons to their dialogs
 * and shows the level, name and leader icon. It also shows the progress through the current level,
 * derived from the user's total XP.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ComSettingPanelAccount : ComponentBase
{
    public Image thumbImg;
    public Text levelTxt;
    public Text nameTxt;
    public Text xpTxt;
    public Slider xpProgress;
    public Transform container;
    public Button accountInfoBtn;
    public Button transferAccountBtn;
    
    public ComSettingPanelAccount ()
    {
    }

    // Use this for initialization
    void Start ()
    {
        accountInfoBtn.onClick.AddListener (ShowAccountInfo);
        transferAccountBtn.onClick.AddListener (ShowTransferAccountDialog);

        levelTxt.text = "Lv." + GameUser.inst.property.level.ToString ();
        nameTxt.text = GameUser.inst.playerName;
        IconMgr.setIconInImage (thumbImg, GameUser.inst.PvELeader.icon, false);
        // XP needed to go from the current level to the next one.
        int GetCurrentLevelXP = GamePropertyPool.inst.beanData.getXPForNextLevel(GameUser.inst.property.level);
        int CurrentXP = 0;
        // Sums the XP for levels 1 to level-1 to get the XP spent reaching the current level. For
        // example, at level 3 with 100 and 200 needed for levels 1 and 2, CurrentXP is 300, and a
        // total of 350 shows 50 against the level-3 requirement.
        for(int i=1;i< GameUser.inst.property.level;i++){
            CurrentXP += GamePropertyPool.inst.beanData.getXPForNextLevel(i);
        }
        
        xpTxt.text=string.Format("{0}/{1}",GameUser.inst.property.xp - CurrentXP,GetCurrentLevelXP);
        // Float division gives the slider a fraction of the current level, from 0 toward 1.
        xpProgress.value = (float)(GameUser.inst.property.xp - CurrentXP) / (float)GetCurrentLevelXP;

    }
    
    private void ShowAccountInfo ()
    {
        DialogController.Get<AccountInfoDialogController> ().Show ();
    }

    private void ShowTransferAccountDialog(){
        DialogController.Get<SyncProgressDialogController> ().Show ();
    }
}
