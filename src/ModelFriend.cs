/*
 * Scroll-list row model for one friend that holds the friend record, its list category and any
 * social-network info, and fills a ComFriendItem cell. Its static comparisons sort by user name or
 * by last login time, and its gift methods use server time against the configured send interval.
 */
using UnityEngine;
using System;
using VALRARIX;

public class ModelFriend : ScrollModel<ComFriendItem>{
	public BeanFriend friendInfo;
	public BeanFriendSocialInfo socialInfo;
	public FriendItemType friendType;

	public ModelFriend(BeanFriend friendInfo, FriendItemType friendType, BeanFriendSocialInfo socialInfo){
		this.friendInfo = friendInfo;
		this.friendType = friendType;
		this.socialInfo = socialInfo;
	}
	public ModelFriend(BeanFriend friendInfo, FriendItemType friendType){
		this.friendInfo = friendInfo;
		this.friendType = friendType;
		this.socialInfo = null;
	}

	#region sort function
	public static Comparison<ModelFriend> ComparisionNameAsc = (f1, f2)=> { 
		return f1.friendInfo.userSnapshot.userName.CompareTo(f2.friendInfo.userSnapshot.userName);
	};
	public static Comparison<ModelFriend> ComparisionNameDesc = (f1, f2)=> { 
		return -f1.friendInfo.userSnapshot.userName.CompareTo(f2.friendInfo.userSnapshot.userName);
	};
	/// <summary>
	/// The result is negated, so a larger lastLoginTime sorts first; the Desc variant below puts
	/// smaller times first.
	/// </summary>
	public static Comparison<ModelFriend> ComparisionLoginAsc = (f1, f2)=> { 
		return -f1.friendInfo.userSnapshot.lastLoginTime.CompareTo(f2.friendInfo.userSnapshot.lastLoginTime);
	};
	public static Comparison<ModelFriend> ComparisionLoginDesc = (f1, f2)=> { 
		return f1.friendInfo.userSnapshot.lastLoginTime.CompareTo(f2.friendInfo.userSnapshot.lastLoginTime);
	};
	#endregion

	public UnityEngine.Object AttachedData{get;set;}

	public bool CanSendGift(){
		// The millisecond difference is divided by 1000, so "hours" holds elapsed seconds. With a
		// 24-hour interval, a gift sent 25 hours ago gives 90000 > 86400, which returns true.
		// Exactly 86400 returns false.
		long hours = (int)((RpcProxy.inst.getServerTimeMS() - (long)friendInfo.lastGiftSentTime)/1000);
		return hours > (ModelSocial.SEND_GIFT_INTERVAL_HOURS * 3600);
	}

	public void SetLastGiftSentTime(long time){
		// Callers pass server time in milliseconds, the same unit CanSendGift subtracts.
		friendInfo.lastGiftSentTime = (ulong)time;
	}

	public float CellSize ()
	{
		return 100;
	}

	public void populateComponent (ComFriendItem targetComponent)
	{
		// Passes itself, so the cell can read friendType and socialInfo as well as the friend
		// record.
		targetComponent.setFriend(this);
	}
}
