/*
 * Animates reward icons flying from a source point to their resource counters on this UI layer.
 * createFlyItem splits each flyable reward into bags, spawns one icon per bag in this layer's
 * local space, and gives each a FlyItem whose tween pops it out and then flies it to the target.
 * When a tween ends, FlyItem destroys its icon and clears flyItem, and Update then drops it from
 * the list. GetFlyItemOwn therefore sums only amounts still listed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using VALRARIX;

public class FlyItem {
	public GameObject flyItem {get; private set;}
	private Vector3 posFrom;
	private Vector3 posTo;
	private float animRate;
	private Vector3 posLanding;
	private int state;
	private int index;
    public int type;
	public int ownCount;
	
	private float delayTime;
	
	public FlyItem(GameObject flyItem, Vector3 posFrom, Vector3 posTo, int type,int ownCount,int index,float delay) {
		this.index = index;
		this.posFrom = posFrom;
		this.posTo = posTo;
		this.flyItem = flyItem;
        this.type = type;
		this.ownCount = ownCount;

		delayTime = delay;
	}
	
	/// <summary>
	/// Shrinks to zero, then after 0.001 s snaps to half scale and grows to full over 0.3 s while
	/// rising to a random landing point. From 0.3 s it flies to the target over 0.4 s, with eased Y
	/// and linear X giving a curved path. The prepended delay makes items launch in turn.
	/// </summary>
	public void createTween() {
		
		var targetScale = flyItem.transform.localScale.x;
		flyItem.transform.localScale = Vector3.zero;
		
		// Integer offsets: x from -80 up to 79 and y from 40 up to 119, since the integer
		// Random.Range excludes its maximum.
		posLanding = new Vector3(posFrom.x + Random.Range(-80, 80), posFrom.y + Random.Range(40,120), posFrom.z);
		var tween = DOTween.Sequence();
		tween.Append(flyItem.transform.DOScale(targetScale * 0.5f, 0.001f));
		Tween tweenItem = flyItem.transform.DOScale(targetScale, 0.3f);
		tween.Append(tweenItem);

		tweenItem = flyItem.transform.DOLocalMove(posLanding, 0.3f);
		tweenItem.SetEase(Ease.OutQuad);
		tween.Insert(0.001f, tweenItem);

		tweenItem = flyItem.transform.DOLocalMoveY(posTo.y, 0.4f);
		tweenItem.SetEase(Ease.InQuad);
		tween.Insert(0.3f, tweenItem);
		
		tweenItem = flyItem.transform.DOLocalMoveX(posTo.x, 0.4f);
		tweenItem.SetEase(Ease.Linear);
		tween.Insert(0.3f, tweenItem);
		
		tween.PrependInterval(delayTime);
		tween.OnComplete(destory);
	}
	
	/// <summary>
	/// Clearing flyItem is the signal ComFlyLayer.Update uses to remove this entry from its list.
	/// </summary>
	private void destory() {
		Object.Destroy(flyItem);
		flyItem = null;
	}
}

public class ComFlyLayer : ComponentBase {
	
	private List<FlyItem> listFlyItem = new List<FlyItem>();
	
	public static Vector3 calcCenterToWorld(GameObject go) {
		Rect rect = (go.transform as RectTransform).rect;
		return go.transform.localToWorldMatrix.MultiplyPoint(rect.center);
	}
	
	private Vector3 calcLocalPos(Vector3 target) {
		return transform.worldToLocalMatrix.MultiplyPoint(target);
	}
	
	private Vector3 calcLocalPos(GameObject target) {
		Rect rect = (target.transform as RectTransform).rect;
		Vector3 p =  target.transform.localToWorldMatrix.MultiplyPoint(rect.center);
		return transform.worldToLocalMatrix.MultiplyPoint(p);
	}
	
	public int GetFlyItemOwn(int type) {
		int result = 0;

		for (var i = listFlyItem.Count - 1; i >= 0; --i) {
			FlyItem item = listFlyItem[i];
			if (type == item.type) {
				result += item.ownCount;
			}
		}
		return result;
	}
	
	private bool canFly(int id) {
		switch (id) {
			case 1:
			case 2:
			case 3:
			case 5:
			case 6:
			case 18:
			case 19:
				return true;
		}
		
		// Ids not listed above fly only when IDToType maps them to type 10.
		int item_type = IDToType.getType(id);
		if (item_type == 10) {
			return true;
		}
		return false;
	}
	public GameObject getFlyTarget(int type) {
		return ComTopResource.inst.getResourceEntry(type);
	}
	
	public List<Bag> createBags(List<BeanReward> rewards) {
		// 得到需要飞图标
		List<Bag> result = new List<Bag>();
		for (int i = 0; i < rewards.Count; ++i) {
			BeanReward reward = rewards[i];
			for (int j = 0; j < reward.rewards.Count; ++j) {
				BeanItem item = reward.rewards[j];
				int type = item.id;
				if (!canFly(type)) {
					continue;
				}
				
				int count = item.number;
				float value = getIconAmount(type,count);
				
				// Worked example: 250 gives value 10 and amount 25, so ten bags of 25; 7 gives
				// value 3 and amount 3, so bags of 3, 3 and 1; 2 gives value 2, so two bags of 1.
				// A count of zero makes no bag because the loop never runs.
				int amount = Mathf.CeilToInt((float)count / value);
				while (count > 0) {
					if (count >= amount) {
						count -= amount;
					} else {
						amount = count;
						count = 0;
					}
					
					Bag bag = new Bag();
					bag.type = type;
					bag.ownCount = amount;
					result.Add(bag);
				}
			}
		}
		return result;
	}
	
	/// <summary>
	/// Chooses how many icons a count splits into, from 20 above 10000 down to the count itself
	/// when it is 3 or less.
	/// </summary>
	private float getIconAmount(int id, int count) {
		if (count > 10000) {
			return 20;
		} else if (count > 1000) {
			return 15;
		} else if (count > 100) {
			return 10;
		} else if (count > 10) {
			return 5;
		} else if (count > 3) {
			return 3;
		} else {
			return count;
		}
	}
	
	// from canvas坐标
	public void createFlyItem(List<BeanReward> rewards, GameObject from) {
		createFlyItem(rewards, calcCenterToWorld(from));
	}
	
	// from world 坐标
	public void createFlyItem(List<BeanReward> rewards, Vector3 from) {
		// Nothing flies when the top resource bar is missing or inactive.
		if (ComTopResource.inst == null || ComTopResource.inst.gameObject == null || !ComTopResource.inst.gameObject.activeSelf) {
			return;
		}
		
		List<Bag> listBag = createBags(rewards);
		// Spreads launch delays over half a second: with 4 bags they start at 0, 0.125, 0.25 and
		// 0.375 s.
		float delayRate = 0.5f / listBag.Count;
		
		for (int i = 0; i < listBag.Count; ++i) {
			Bag bag = listBag[i];
			Vector3 target;
			
			// 目标
			GameObject btn = getFlyTarget(bag.type);
			if (btn != null) {
				target = calcLocalPos(btn);
			} else {
				target = calcLocalPos(ComPlayerLevel.defaultPosition);
			}
			
			GameObject go = AllPrefabs.inst.instantiateGameObject("ComFlyItem");
			IconMgr.setIconInImage(go.transform.Find("Image").GetComponent<Image>(), bag.type, true, true);
			
			Vector3 localFrom = calcLocalPos(from);
			go.transform.localPosition = localFrom;
			// Parenting with worldPositionStays false keeps the local position just set, now
			// relative to this layer.
			go.transform.SetParent(transform, false);
			FlyItem item = new FlyItem(go, localFrom, target, bag.type, bag.ownCount, i, i * delayRate);
			listFlyItem.Add(item);
			item.createTween();
		}
	}
	
	// Update is called once per frame
	void Update() {
		for (int i = listFlyItem.Count - 1; i >= 0; --i) {
			if(listFlyItem[i].flyItem==null){
				listFlyItem.RemoveAt(i);
			}
		}
	}
	
}
