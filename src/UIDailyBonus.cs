/*
 * Fills a 28-day login calendar when the view opens and animates the slot for the current login
 * count. It then either previews the final reward, a monster demo rendered to a texture, or shows
 * an end message once no day is left. The render object is created once, reused on later opens and
 * destroyed in OnDestroy.
 */
using UnityEngine;
using System;
using PB;
using System.Collections.Generic;

public class UIDailyBonus : BaseUIDailyBonusView, IForward, IModalless
{
    List<ComDailyBonusItem> _dailyItems;
    ComDemoToRenderTexture _crt;
	
	protected override void OnOpened()
	{
        ConfigDailyBonus bonus = GamePropertyPool.inst.beanData.configDailyBonus;
        // Index 27 is the 28th day. Its reward id supplies both the display name and the monster
        // config key.
        int eggId = bonus.items[27].rewardId; 
        mTxtTitle.text = LangManager.inst.getText("DAILYBONUS_TITLE");
		mTxtInfo1.text = LangManager.inst.getText("DAILYBONUS_DES1");
        mTxtInfo2.text = LangManager.inst.getText("DAILYBONUS_DES2", IconMgr.getDisplayName(eggId));
        _dailyItems = new List<ComDailyBonusItem>();
		
		// Expects 28 children; each slot gets its 1-based day number.
		for (int i = 0; i < 28; ++i)
		{
			_dailyItems.Add (mRewardsContainer.GetChild(i).GetComponent<ComDailyBonusItem>());
			_dailyItems[i].init(i+1);
		}
		
		// Marks the automatic popup as shown for the first login of the day.
		if(GameUser.inst.isFirstLogInToday && !GameUser.modelStaticField.hasPopUpDailyBonus)
        {
            GameUser.modelStaticField.hasPopUpDailyBonus = true;
		}
		
		int days = GameUser.inst.monthlyLoginTimes;
        // The login count is 1-based, so 3 animates slot index 2.
        if (days <= bonus.items.Count)
        {
            _dailyItems[GameUser.inst.monthlyLoginTimes - 1].showAnim();
        }
		
		// With 28 items, a count of 27 gives nextDay 28 and shows the preview. A count of 28 shows
		// the end panel.
		int nextDay = GameUser.inst.monthlyLoginTimes + 1;
        if (nextDay <= bonus.items.Count)
        {
            mNext.gameObject.SetActive(true);
            mEnd.gameObject.SetActive(false);

            // Created once and reused if the view opens again.
            if (_crt == null)
            {
                _crt = ComDemoToRenderTexture.create(480, 600, true, "ComDemoToRenderTexture");
            }
          
            _crt.addDemo(GamePropertyPool.inst.beanData.configMonsterMap[eggId]);
            _crt.hidePlatform();
            mIconNext.texture = _crt.renderTexture;
            mTitleNext.text = LangManager.inst.getText("DAILYBONUS_FINAL_TITLE");
			mInfoNext.text = LangManager.inst.getText("DAILYBONUS_FINAL_DES");
        }
        else 
        {
            mNext.gameObject.SetActive(false);
            mEnd.gameObject.SetActive(true);
			mInfoEnd.text = LangManager.inst.getText("DAILYBONUS_NO_MORE_DES");
        }
	}
	
	protected override void OnButtonClick(GameObject go)
	{
        if (go == mBtnClose.gameObject)
        {
            onMaskClick();
        }
	}
	
	public void onMaskClick()
	{
		ViewMgr.Close<UIDailyBonus>();
	}

    protected void OnDestroy()
    {
        if (_crt != null)
        {
            GameObject.Destroy(_crt.gameObject);
        }
    }
}
