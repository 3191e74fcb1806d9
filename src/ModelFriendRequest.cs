/*
 * Scroll-list row model for one pending friend request, received or sent according to friendType,
 * shown in a fixed-height ComFriendItem cell.
 */
using UnityEngine;
using VALRARIX;
using System;

public class ModelFriendRequest : ScrollModel<ComFriendItem>{
	public BeanFriendRequest beanFriendRequest;
	public FriendItemType friendType;

	public ModelFriendRequest(BeanFriendRequest beanFriendRequest, FriendItemType friendType){
		this.beanFriendRequest = beanFriendRequest;
		this.friendType = friendType;
	}

	public UnityEngine.Object AttachedData{get;set;}

	public float CellSize ()
	{
		return 100;
	}

	public void populateComponent (ComFriendItem targetComponent)
	{
		targetComponent.setFriendRequest(this);
	}
}
