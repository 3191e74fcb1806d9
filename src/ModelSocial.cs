/*
 * Keeps the player's social state in memory: friends, Facebook links, pending requests in both
 * directions, recommendations and claimed friend-count rewards. The constructor builds it from the
 * user snapshot, and the update and On* methods then change the lists locally, either for local
 * actions or for mail sent by other players. Facebook and in-game friend models share BeanFriend
 * records stored in allFriends, so that dictionary has to be filled before any list that looks
 * users up in it. Request changes that come from mail fire SocialRequestChanged.
 */
using UnityEngine;
using System.Collections.Generic;
using VALRARIX;
using System;

public class ModelSocial {
	/// <summary>
	/// Keyed by in-game user id; Facebook and in-game friend lists both resolve their BeanFriend
	/// here.
	/// </summary>
	Dictionary<string, BeanFriend> allFriends = new Dictionary<string, BeanFriend>();
	/// <summary>
	/// Keyed by the social-network user id (snUserId), not the in-game id.
	/// </summary>
	Dictionary<string, BeanFriendSocialInfo> facebookSocialInfos = new Dictionary<string, BeanFriendSocialInfo> ();
	List<ModelFriend> facebookFriends = new List<ModelFriend>();
	List<ModelFriend> inGameFriends = new List<ModelFriend>();
	List<ModelFriend> recommendatedFriends = new List<ModelFriend>();
	List<ModelFriendRequest> receivedRequests = new List<ModelFriendRequest>();
	List<ModelFriendRequest> sentRequests = new List<ModelFriendRequest>();
	List<ModelFriendReward> facebookSocialFriendRewards = new List<ModelFriendReward>();
	/// <summary>
	/// Holds the friend counts whose Facebook reward has already been claimed.
	/// </summary>
	HashSet<int> clamiedFacebookRewards = new HashSet<int>();

	/// <summary>
	/// Static initializers read the game configuration once, the first time this class is used, so
	/// GamePropertyPool data must already be loaded by then.
	/// </summary>
	public static int FACEBOOK_FRIENDS_LIMIT = GamePropertyPool.inst.beanData.configSocial.getSocialPlatform(NetworkId.facebook).rewardingFriendsNumberMax;
	public static int INGAME_FRIENDS_LIMIT = GamePropertyPool.inst.beanData.configSocial.inGameFriendsLimit;
	public static int REQUESTS_IN_LIMIT = GamePropertyPool.inst.beanData.configSocial.receivedRequestsLimit;
	public static int REQUESTS_OUT_LIMIT = GamePropertyPool.inst.beanData.configSocial.sentRequestsLimit;
	public static long SEND_GIFT_INTERVAL_HOURS = GamePropertyPool.inst.beanData.configSocial.sendGiftIntervalHours;

	/// <summary>
	/// Starts as an empty lambda so the On* handlers can invoke it without a null check.
	/// </summary>
	private VoidDelegate _onSocialRequestChanged = ()=>{};
	public event VoidDelegate SocialRequestChanged{
		add{
			_onSocialRequestChanged += value;
		}
		remove{
			_onSocialRequestChanged -= value;
		}
	}

	/// <summary>
	/// The order matters: friendships go into allFriends first, because the Facebook and in-game
	/// loops use the dictionary indexer, which throws KeyNotFoundException for an unknown id.
	/// Recommendations come last because they are filtered against the request lists.
	/// </summary>
	public ModelSocial (BeanUser beanUser)
	{
		BeanSocial beanSocial = beanUser.social;

		//init my rewards to claim
		foreach (BeanSocialPlatform socialPlat in GamePropertyPool.inst.beanData.configSocial.socialPlatformList) {
			if (socialPlat.platform != NetworkId.facebook) {
				continue;
			}
			foreach (ConfigSocialFriendsReward configReward in socialPlat.friendRewards) {
				facebookSocialFriendRewards.Add (new ModelFriendReward (configReward));
			}
		}

		// Copies the claimed counts into a set so isFacebookRewardClaimed is a hash lookup.
		foreach (int frCount in beanSocial.claimedFacebookRewards) {
			clamiedFacebookRewards.Add(frCount);
		}

		//init all friends
		foreach (BeanFriend friend in beanSocial.friendships) {
			allFriends.Add(friend.userId, friend);
		}

		//init facebook friends
		foreach (BeanFriendSocialInfo socialInfo in beanSocial.facebookFriendsInfo) {
			// Dictionary.Add throws on a duplicate snUserId.
			facebookSocialInfos.Add(socialInfo.snUserId, socialInfo);
			var friend = allFriends[socialInfo.inGameId];
			facebookFriends.Add(new ModelFriend(friend, FriendItemType.FACEBOOK_FRIEND, socialInfo));
		}

		//init inGame friends
		foreach (string fid in beanSocial.inGameFriendIds) {
			inGameFriends.Add(new ModelFriend(allFriends[fid], FriendItemType.INGAME_FRIEND));
		}

		//init friend request in
		foreach (var request in beanSocial.receivedRequests) {
			// A request from or to someone who is already a friend is dropped instead of being
			// listed.
			if(allFriends.ContainsKey(request.friend.userId)) {
				continue;
			}
			receivedRequests.Add(new ModelFriendRequest(request, FriendItemType.REQUESTED_IN));
		}

		//init friend request out
		foreach (var request in beanSocial.sentRequests) {
			if(allFriends.ContainsKey(request.friend.userId)) {
				continue;
			}
			sentRequests.Add(new ModelFriendRequest(request, FriendItemType.REQUESTED_OUT));
		}

		//init recommendated friends
		UpdateSearchOrRecommendationFriends(beanSocial.recommendatedFriends);
	}

	/// <summary>
	/// Removals run before additions, so an id that is both deleted and re-added ends up present.
	/// Only the Facebook link and list entry are removed; the allFriends record stays. New friends
	/// go into allFriends before the social infos, because the last loop looks them up by inGameId.
	/// </summary>
	public void UpdateFacebookFriends(List<string> deletedFacebookIds, List<BeanFriendSocialInfo> newSocialInfos, List<BeanFriend> newFriends){
		foreach (string sfid in deletedFacebookIds) {
			string gameUserId = facebookSocialInfos[sfid].inGameId;
			facebookSocialInfos.Remove(sfid);
			facebookFriends.RemoveAll(f=>f.friendInfo.userId == gameUserId);
		}
		foreach (BeanFriend bf in newFriends) {
			allFriends.Add(bf.userId, bf);
		}
		foreach (BeanFriendSocialInfo info in newSocialInfos) {
			facebookSocialInfos.Add(info.snUserId, info);
			facebookFriends.Add(new ModelFriend(allFriends[info.inGameId], FriendItemType.FACEBOOK_FRIEND, info));
		}
	}

	/// <summary>
	/// The list is rebuilt from scratch. The current user, existing friends and anyone with a
	/// pending request in either direction are skipped, so each user appears in at most one
	/// category.
	/// </summary>
	public void UpdateSearchOrRecommendationFriends(List<BeanFriend> friends){
		recommendatedFriends.Clear();
		foreach (var friend in friends) {
			if (friend.userId == GameUser.inst.uid ||
				allFriends.ContainsKey (friend.userId) ||
				receivedRequests.Find (r => r.beanFriendRequest.friend.userId == friend.userId) != null ||
				sentRequests.Find (r => r.beanFriendRequest.friend.userId == friend.userId) != null) {
				continue;
			}
			recommendatedFriends.Add (new ModelFriend (friend, FriendItemType.SEARCHED_OR_RECOMMENDATED));
		}
	}

	public bool isFacebookRewardClaimed(int friendNumber){
		return clamiedFacebookRewards.Contains (friendNumber);
	}

	public void ClaimFacebookFriendsReward(int friendNumber){
		clamiedFacebookRewards.Add (friendNumber);
	}

	public List<ModelFriendReward> getFacebookFriendsRewards(){
		return facebookSocialFriendRewards;
	}

	/// <summary>
	/// Returns the dictionary's live key collection, which reflects later Facebook updates.
	/// </summary>
	public IEnumerable<string> getFacebookSocialFriendIds(){
		return facebookSocialInfos.Keys;
	}

	public BeanFriend getFriend(string gameUserId){
		return allFriends [gameUserId];
	}

	/// <summary>
	/// These getters return the internal lists themselves, so callers see later changes, and
	/// sorting through the Order methods reorders what they hold.
	/// </summary>
	public List<ModelFriend> getFacebookFriends(){
		return facebookFriends;
	}
	public List<ModelFriend> getInGameFriends(){
		return inGameFriends;
	}
	public List<ModelFriend> getRecommendatedFriends(){
		return recommendatedFriends;
	}
	public List<ModelFriendRequest> getReceivedFriendRequests(){
		return receivedRequests;
	}
	public List<ModelFriendRequest> getSentFriendRrequests(){
		return sentRequests;
	}

	//request accepted remotely
	public bool AcceptFriendRequest(ModelFriendRequest request){
		if (request == null)
			return false;
		receivedRequests.Remove (request);
		string friendId = request.beanFriendRequest.friend.userId;
		// If the user is already an in-game friend, the request is still removed and true is
		// returned, with no duplicate added.
		if (inGameFriends.Find (f => f.friendInfo.userId == friendId) != null) {
			return true;
		}
		BeanFriend beanFriend;
		// An existing allFriends entry, such as a Facebook-only friend, is reused.
		if (!allFriends.TryGetValue (friendId, out beanFriend)) {
			beanFriend = request.beanFriendRequest.friend;
			allFriends.Add (friendId, beanFriend);
		}
		inGameFriends.Add(new ModelFriend(beanFriend, FriendItemType.INGAME_FRIEND));
		return true;
	}

	public bool DeleteReceivedFriendRequest(ModelFriendRequest request){
		return receivedRequests.Remove (request);
	}

	public bool DeleteSentFriendRequest(ModelFriendRequest request){
		return sentRequests.Remove (request);
	}

	//delete friend
	public bool DeleteInGameFriend(ModelFriend friend){
		bool result = inGameFriends.Remove (friend);
		// The allFriends entry is removed unless facebookFriends holds an entry for the same
		// user id.
		if(result && !facebookFriends.Exists(f => f.friendInfo.userId == friend.friendInfo.userId)){
			allFriends.Remove (friend.friendInfo.userId);
		}
		return result;
	}

	public void OrderInGameFriends(Comparison<ModelFriend> comparison){
		inGameFriends.Sort(comparison);
	}

	public void OrderFacebookFriends(Comparison<ModelFriend> comparison){
		facebookFriends.Sort(comparison);
	}


	////////add friend/////////
	public bool AddFriend(ModelFriend friend){
		recommendatedFriends.Remove(friend);
		BeanFriendRequest beanRequest = new BeanFriendRequest();
		beanRequest.friend = friend.friendInfo;
		beanRequest.requestTime = (ulong)UtilDateTime.time(DateTime.UtcNow);
		sentRequests.Insert(0, new ModelFriendRequest(beanRequest, FriendItemType.REQUESTED_OUT));
		return true;
	}

	//add friend request remotely
	public bool OnAddFriendRequestReceived(BeanMail mail){
		// A repeat request from the same sender only refreshes the existing request time, returns
		// false and raises no event.
		ModelFriendRequest r = receivedRequests.Find(request=>request.beanFriendRequest.friend.userId == mail.senderId);
		if (r != null) {
			r.beanFriendRequest.requestTime = mail.sentTime;
			return false;
		}
		BeanFriend f = new BeanFriend();
		f.userId = mail.senderId;
		f.userSnapshot = mail.senderSnapshot;
		f.lastGiftSentTime = 0;
		BeanFriendRequest beanRequest = new BeanFriendRequest();
		beanRequest.friend = f;
		beanRequest.requestTime = mail.sentTime;
		receivedRequests.Add(new ModelFriendRequest(beanRequest, FriendItemType.REQUESTED_IN));
		_onSocialRequestChanged();
		return true;
	}

	//my friend request rejected remotely
	public bool OnAddFriendRequestRejected(BeanMail mail){
		// The event fires even when no matching request was found.
		bool result = sentRequests.RemoveAll(request=>request.beanFriendRequest.friend.userId == mail.senderId) > 0;
		_onSocialRequestChanged();
		return result;
	}

	//add friend request canceled remotely
	public bool OnAddFriendRequestCanceled(BeanMail mail){
		bool result = receivedRequests.RemoveAll(request=>request.beanFriendRequest.friend.userId == mail.senderId) > 0;
		_onSocialRequestChanged();
		return result;
	}

	//my friend request accepted
	public bool OnAddFriendRequestAccepted(BeanMail mail){
		// True is returned only when a pending sent request to the sender existed and the sender
		// was not already an in-game friend. In that case a new BeanFriend is built from the mail
		// snapshot with a zero gift time, so CanSendGift allows a gift at once.
		bool result = sentRequests.RemoveAll (request => request.beanFriendRequest.friend.userId == mail.senderId) > 0;
		//friend added by me already
		bool added = inGameFriends.Find (friend => friend.friendInfo.userId == mail.senderId) != null;
		bool offlineAdded = false;
		if (result && !added) {
			BeanFriend f = new BeanFriend ();
			f.userId = mail.senderId;
			f.userSnapshot = mail.senderSnapshot;
			f.lastGiftSentTime = 0;
			inGameFriends.Add (new ModelFriend (f, FriendItemType.INGAME_FRIEND));
			allFriends.Add (f.userId, f);
			offlineAdded = true;
		}
		_onSocialRequestChanged ();
		return offlineAdded;
	}

	//// send gift
	public void SendGiftToFriends(List<ModelFriend> friends, FriendItemType itemType, RewardsDelegate successDelegate){
		List<string> targetFriends = new List<string> ();
		foreach (var friend in friends) {
			if (friend.CanSendGift ()) {
				targetFriends.Add (friend.friendInfo.userId);
			}
		}
		if (targetFriends.Count == 0) {
			return;
		}
		ViewMgr.showLoading ();
		RpcCommandActionOnFriends c = new RpcCommandActionOnFriends (itemType, FriendActionType.SEND_GIFT, targetFriends, (RpcSuccessParam data) => {
			ViewMgr.hideLoading ();
			ResponseActionOnFriends response = data.getBean<ResponseActionOnFriends>();
			foreach (var friend in friends) {
				// friends is checked against targetFriends so that friends skipped by the filter
				// keep their old gift time.
				if (targetFriends.Contains (friend.friendInfo.userId)) {
					friend.SetLastGiftSentTime (RpcProxy.inst.getServerTimeMS ());
				}
			}
			GameUser.inst.addReward(response.rewards, ItemPurpose.SOCIAL);
			successDelegate(response.rewards);
		});
		c.execute();
	}
}
