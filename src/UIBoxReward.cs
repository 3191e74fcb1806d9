/*
 * Reveals rewards one at a time: a 3D demo is rendered to a texture, an Animator plays the
 * matching clip, and a three-state timer in Update decides when the reveal is open and when it is
 * done. initAnim runs from OnStarted and reads what initReward (store path, a queue of monster
 * rewards or jewels) or initBattleReward (battle path) stored. Update moves INIT to OPEN after
 * 1.88 s for a non-monster reward or 3 s for a monster, then to DONE 2 s later. In DONE, the
 * button loads the next queued reward and replays the sequence, or closes the view. OnClosed
 * destroys the render texture object and runs onEnd.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using VALRARIX;
using UnityEngine.UI;
using DG.Tweening;

public class UIBoxReward : BaseUIBoxRewardView , IForward
{
	/// <summary>
	/// INIT waits for the open moment, OPEN waits for the reveal to finish, and only DONE lets the
	/// button advance.
	/// </summary>
	const int STATE_INIT = 0;
	const int STATE_OPEN = 1;
	const int STATE_DONE = 2;
	
	ComDemoToRenderTexture comRenterTexture;
	int state;
	/// <summary>
	/// Counts seconds since the current state began, scaled by the animator speed, so the 10x
	/// fast-forward shortens the waits too.
	/// </summary>
	float sumTime;
	float starAnimSumTime;
	public bool showMonsterStarAnim;
	/// <summary>
	/// Next of the six star slots to reveal.
	/// </summary>
	int starIndex;

	BeanItem beanItem;
	VALRARIX.BeanJewel beanJewel;
	BeanMonsterReward beanMonsterReward;
	Action onEnd;
	/// <summary>
	/// Set to true only by initReward; it stays false on the battle path from initBattleReward.
	/// </summary>
	bool storeShow;
	bool isFirstCard;
	string cardAsset;

	List< BeanMonsterReward > listMonsterReward;
	List< VALRARIX.BeanJewel > listMonsterJewel;
	
	Animator _animator;

	protected override void OnButtonClick(GameObject go){
		if(go == mButton.gameObject){
			// Clicks are ignored until the current reveal reaches DONE.
			if(state != STATE_DONE)
				return;

			// Queued monsters are shown before queued jewels. Each branch resets the timers, stars
			// and state so that Update replays the whole reveal.
			if(listMonsterReward != null && listMonsterReward.Count > 0){
				beanMonsterReward = listMonsterReward[0];
				listMonsterReward.RemoveAt(0);
				ConfigMonster config = GamePropertyPool.inst.beanData.configMonsterMap[beanMonsterReward.typeId];
				comRenterTexture.clearConfig();
				comRenterTexture.addDemo(config);
				comRenterTexture.showPlatform();
				sumTime = 0f;
				starAnimSumTime = 0f;
				showMonsterStarAnim = false;
				starIndex = 0;
				state = STATE_INIT;
				isFirstCard = false;
				resetStar();
				initAnim();
			}else if(listMonsterJewel != null && listMonsterJewel.Count > 0){
				// Clearing the monster sends initAnim and Update down the jewel path.
				beanMonsterReward = null;
				beanJewel = listMonsterJewel[0];
				listMonsterJewel.RemoveAt(0);
				comRenterTexture.clearConfig();
				sumTime = 0f;
				starAnimSumTime = 0f;
				showMonsterStarAnim = false;
				starIndex = 0;
				state = STATE_INIT;
				isFirstCard = false;
				resetStar();
				initAnim();
			}else
				ViewMgr.Close< UIBoxReward >();
		}else if(go == mTopMask.gameObject){
			// Tapping the mask plays at 10x. Because Update multiplies deltaTime by this speed,
			// the 3 s wait takes about 0.3 s. The first battle result view found is sped up as
			// well.
			_animator.speed = 10f;
			if(UIBattleResultRewardDungeon.inst != null)
				UIBattleResultRewardDungeon.inst.GetComponent< Animator >().speed = 10f;
			else if(UIBattleResultRewardPVE.inst != null)
				UIBattleResultRewardPVE.inst.GetComponent< Animator >().speed = 10f;
			else if(UIBattleResultRewardPVP.inst != null)
				UIBattleResultRewardPVP.inst.GetComponent< Animator >().speed = 10f;
		}
	}

	void initAnim(){
		// Speed goes back to 1 here, which undoes any fast-forward from the previous reward.
		_animator = gameObject.GetComponentInChildren< Animator >();
		_animator.speed = 1f;
		
		if(beanMonsterReward != null){
			ConfigMonster config = GamePropertyPool.inst.beanData.configMonsterMap[beanMonsterReward.typeId];
			comRenterTexture.addDemo(config);
			
			if(storeShow){
				mTopMask.gameObject.SetActive(true);
				// Tier 3 picks the "_rare" variant of the trigger. The card sprite is loaded only
				// for the first card.
				if(isFirstCard){
					if(config.tier == 3)
						_animator.SetTrigger("playFirstCard_rare");
					else
						_animator.SetTrigger("playFirstCard");
					mCard.sprite = ResManager.instance.loadAsset< Sprite >(this.cardAsset);
				}else{
					if(config.tier == 3)
						_animator.SetTrigger("playOtherCard_rare");
					else
						_animator.SetTrigger("playOtherCard");
				}
				
				// With nothing left in the queue the label reads OK; otherwise it shows the
				// remaining count, for example "2".
				if(listMonsterReward.Count == 0)
					gameObject.transform.Find("Button/Text").GetComponent< Text >().text = LangManager.inst.getText("UI_BOX_REWARD_OK");
				else
					gameObject.transform.Find("Button/Text").GetComponent< Text >().text = LangManager.inst.getText("UI_BOX_REWARD_NEXT", listMonsterReward.Count.ToString());
			}else
				_animator.SetTrigger("play2");
			
			mHeroName.text = IconMgr.getDisplayName(config.id);
			mHeroName.color = ComMonsterCard.getTierColor(config.tier);
			// Builds the key from the tier, for example tier 3 gives "TIER_HERO_3".
			mHeroTier.text = "(" + LangManager.inst.getText("TIER_HERO_" + config.tier) + ")";
			mHeroTier.color = ComMonsterCard.getTierColor(config.tier);
		}else if(storeShow){
			comRenterTexture.addAsset("PrefabBox4");
			comRenterTexture.showPlatform();
			_animator.SetTrigger("playJewelInStore");
			mReward.GetComponent< ComVictoryRewardItem >().setItem(beanItem, beanMonsterReward, beanJewel, true);
			gameObject.transform.Find("Button/Text").GetComponent< Text >().text = LangManager.inst.getText("UI_BOX_REWARD_OK");
		}else{
			comRenterTexture.addAsset("PrefabBox4");
			comRenterTexture.showPlatform();
			_animator.SetTrigger("play");
			mReward.GetComponent< ComVictoryRewardItem >().setItem(beanItem, beanMonsterReward, beanJewel, true);
		}
		
		// The render image starts fully transparent.
		mPrefabContainer.color = new Color(1f, 1f, 1f, 0f);
	}

	protected override void OnStarted(){
		base.OnStarted();
		// Creates a 1000x700 render texture; the camera's orthographic size is set to 2.
		comRenterTexture = ComDemoToRenderTexture.create(1000, 700, true, "ComDemoToRenderTextureBox");
		comRenterTexture.camera.GetComponent< Camera >().orthographicSize = 2f;
		
		mRewardText.text = LangManager.inst.getText("UI_BOX_REWARD_TITLE");
		
        initAnim();

		RawImage img = mPrefabContainer;
		img.texture = comRenterTexture.renderTexture;
		mReward.gameObject.SetActive(false);
		
		ComTutorialName.setName(mButton.gameObject, "ui_boxreward_ok_");
	}

	/// <summary>
	/// The render object is destroyed before onEnd runs. The ratings popup can follow only for a
	/// first monster card from the "icon_egg_2" asset.
	/// </summary>
	protected override void OnClosed(){
		base.OnClosed();
		comRenterTexture.clear();
		UnityEngine.GameObject.Destroy(comRenterTexture.gameObject);
		
		if(onEnd != null)
			onEnd();
		
		if(storeShow && isFirstCard && beanMonsterReward != null && cardAsset == "icon_egg_2")
			UIPopupRatings.ShowIfShould();
	}
	
	/// <summary>
	/// The first entry becomes the current reward and is removed, so the caller's list then holds
	/// only what the button still cycles through. An empty list throws.
	/// </summary>
	public void initReward(List< BeanMonsterReward > listMonsterReward, Action onEnd, bool isFirstCard, string cardAsset){
		this.cardAsset = cardAsset;
		this.isFirstCard = isFirstCard;
		this.listMonsterReward = listMonsterReward;
		this.onEnd = onEnd;
		this.storeShow = true;
		
		beanMonsterReward = listMonsterReward[0];
		listMonsterReward.RemoveAt(0);
	}

	/// <summary>
	/// Takes the first jewel as the current one; an empty list throws.
	/// </summary>
	public void initReward(List< VALRARIX.BeanJewel > listMonsterJewel, Action onEnd){
		this.onEnd = onEnd;
		this.storeShow = true;
		this.listMonsterJewel = listMonsterJewel;
		
		beanJewel = listMonsterJewel[0];
		if(this.listMonsterReward == null)
			this.listMonsterJewel.RemoveAt(0);
	}
	
	/// <summary>
	/// Uses only the first entry of each non-empty reward list. storeShow is left false.
	/// </summary>
	public void initBattleReward(){
		GameBattleStatus status = GameData.getInst().battleStatus;
		
		if(status.randomReward.rewards != null && status.randomReward.rewards.Count > 0)
			beanItem = status.randomReward.rewards[0];
		
		if(status.randomReward.monsterReward != null && status.randomReward.monsterReward.Count > 0)
			beanMonsterReward = status.randomReward.monsterReward[0];
		
		if(status.randomReward.jewelRewards != null && status.randomReward.jewelRewards.Count > 0)
			beanJewel = status.randomReward.jewelRewards[0];
	}
	
	/// <summary>
	/// Restarts the star timer so that Update reveals the slots from starIndex.
	/// </summary>
	public void doShowStar(){
		showMonsterStarAnim = true;
		starAnimSumTime = 0f;
	}
	
	void resetStar(){
		// Expects the container to have at least six children.
		for(int i = 0; i < 6; i++){
			ComStar star = mStarContainer.GetChild(i).GetComponent< ComStar >();
			star.gameObject.SetActive(false);
		}
	}

	void Update(){
		sumTime += Time.deltaTime * _animator.speed;
		
		if(beanMonsterReward == null && state == STATE_INIT && sumTime > 1.88f){
			sumTime = 0f;
			state = STATE_OPEN;
			comRenterTexture.trigger("play4");
			
			GameEventListener.inst.dispatchEvent(119, null);
		}

		// A monster reward waits 3 s rather than 1.88 s and triggers "relax" instead of "play4".
		if(beanMonsterReward != null && state == STATE_INIT && sumTime > 3f){
			sumTime = 0f;
			state = STATE_OPEN;
			comRenterTexture.trigger("relax");
			
			GameEventListener.inst.dispatchEvent(119, null);
		}
		
		// Dispatches 10008 and then one event that depends on the reward kind: monster, jewel, or
		// neither.
		if(state == STATE_OPEN && sumTime > 2f){
			state = STATE_DONE;
			
			GameEventListener.inst.dispatchEvent(10008, null);
			
			if(beanMonsterReward != null)
				GameEventListener.inst.dispatchEvent(10009, null);
			else if(beanJewel != null)
				GameEventListener.inst.dispatchEvent(10010, null);
			else
				GameEventListener.inst.dispatchEvent(10011, null);
			
			GameBattleStatus status = GameData.getInst().battleStatus;
			// Battle path only, and only for mission id 5 on map 1.
			if(!storeShow && status != null && status.missionBean != null && status.missionId == 5 && status.mapId == 1)
				UIPopupRatings.ShowIfShould();
		}
		
		if(showMonsterStarAnim){
			starAnimSumTime += Time.deltaTime * _animator.speed;
			
			// One slot every 0.2 s, six slots in total. Slots below starBeg are shown with
			// show(starIndex < star); the rest are hidden. Example: starBeg 4 and star 2 give
			// slots 0–1 show(true), slots 2–3 show(false), and slots 4–5 hidden.
			if(starAnimSumTime > 0.2f && starIndex < 6){
				starAnimSumTime = 0f;
				ConfigMonster config = GamePropertyPool.inst.beanData.configMonsterMap[beanMonsterReward.typeId];
				int starBeg = GamePropertyPool.inst.beanData.configMonsterTierStar.getStarEnd(config.tier);
				int starEnd = beanMonsterReward.star;
				
				if(starIndex < starBeg){
					ComStar star = mStarContainer.GetChild(starIndex).GetComponent< ComStar >();
					star.gameObject.SetActive(true);
					star.show(starIndex < starEnd);
					
					// A spark effect is attached to each star that becomes visible.
					GameObject go = AllPrefabs.inst.instantiateGameObject("fx_ui_starspark");
					go.transform.SetParent(star.gameObject.transform, false);
				}else
					mStarContainer.GetChild(starIndex).gameObject.SetActive(false);
				
				starIndex++;
			}
		}
	}
}
