/*
 * Shows one day's entry of the monthly login bonus. The claimed mark is visible for days up to the
 * user's monthly login count, and the reward icon and count come from that day's config entry.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ComDailyBonusItem : ComponentBase {
		
		public Image icon;
		public Image iconClaimed;
		public Text info;
		
		public void init (int day) {
			ConfigDailyBonus cdb = GamePropertyPool.inst.beanData.configDailyBonus;
			int times = GameUser.inst.monthlyLoginTimes;
			if (day <= times) {
				//it is claimed.
				iconClaimed.gameObject.SetActive(true);
			} else if (day == times+1) {
				//claim the bonus today.
				iconClaimed.gameObject.SetActive(false);
			} else {
				//can't be claimed while later day.
				iconClaimed.gameObject.SetActive(false);
			}
			
			// day is 1-based, so day 1 reads items[0]; only the first reward's count is shown.
			info.text = "x " + cdb.items[day-1].rewardList[0].count;
			IconMgr.setIconInImage(icon, cdb.items[day-1].rewardId, false, true);
		}
		
		public void showAnim() {
			iconClaimed.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
			Tweener tween=iconClaimed.transform.DOScale( new Vector3(1f, 1f, 1f), 0.8f);
			tween.SetEase(Ease.InOutBack);


			GameObject particle = AllPrefabs.inst.instantiateGameObject("fx_ui_frame_small");
			Vector3 v = particle.transform.localPosition;
			// SetParent below keeps local coordinates, so this shift becomes the effect's offset
			// from the icon; the effect is destroyed after 3 seconds.
			v.x -= 2;
			v.y += 2;
			particle.transform.localPosition = v;
			particle.transform.SetParent(icon.transform, false);
			Destroy(particle, 3);
		}
}
