/*
 * Shows one friend or friend-request row and runs its actions against the server. setFriend or
 * setFriendRequest fills beanFriend and the matching model, clears the other model, draws the row
 * and then picks the visible buttons from the item type. A click routes by button to a friend or
 * friend-request RPC and shows the loading view. Each success callback hides it, updates the
 * shared social model and refreshes the panel stored in the model's AttachedData.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using PB;
using VALRARIX;
public class ComFriendItem : ComponentBase {

    public Image avartarImg;
    public Text nameText;
    public Text levelText;
    public Text lastLoginText;
    public Button acceptBtn;
    public Button visitBtn;
    public Button sendHonorBtn;
    public Button battleBtn;
    public Button addBtn;
    public Button deleteBtn;

    /// <summary>
    /// Drives both which buttons show and which RPC and social-model list a delete uses.
    /// </summary>
    private FriendItemType itemType;
    private ModelFriend modelFriend;
    private ModelFriendRequest modelFriendRequest;
    private BeanFriend beanFriend;
    private BeanFriendSocialInfo beanSocialInfo;

    private void Awake() {
        EventTriggerListener.Get(acceptBtn.gameObject).onClick = onClick;
        EventTriggerListener.Get(visitBtn.gameObject).onClick = onClick;
        EventTriggerListener.Get(sendHonorBtn.gameObject).onClick = onClick;
        EventTriggerListener.Get(battleBtn.gameObject).onClick = onClick;
        EventTriggerListener.Get(addBtn.gameObject).onClick = onClick;
        EventTriggerListener.Get(deleteBtn.gameObject).onClick = onClick;
    }

    public delegate void FriendEvent(BeanFriend friend);

    /// <summary>
    /// Both events start with an empty handler so Invoke works with no subscriber.
    /// </summary>
    public event FriendEvent FriendRequestAdded = (BeanFriend a) => { };
    public event FriendEvent FriendDeleted = (BeanFriend a) => { };

    public void setFriendItemType(FriendItemType itemType) {
        this.itemType = itemType;

        // Accept appears only for incoming requests, send-gift only for Facebook and in-game
        // friends, add only for search or recommendation results, and delete for in-game friends
        // and both request directions.
        acceptBtn.gameObject.SetActive(itemType == FriendItemType.REQUESTED_IN);
        sendHonorBtn.gameObject.SetActive(itemType == FriendItemType.FACEBOOK_FRIEND || itemType == FriendItemType.INGAME_FRIEND);
        addBtn.gameObject.SetActive(itemType == FriendItemType.SEARCHED_OR_RECOMMENDATED);

        deleteBtn.gameObject.SetActive(
            itemType == FriendItemType.INGAME_FRIEND ||
            itemType == FriendItemType.REQUESTED_IN ||
            itemType == FriendItemType.REQUESTED_OUT
            );
    }

    public void setFriend(ModelFriend modelFriend) {
        this.modelFriend = modelFriend;
        this.modelFriendRequest = null;

        this.beanFriend = modelFriend.friendInfo;
        this.beanSocialInfo = modelFriend.socialInfo;

        updateFriendToUI();
        setFriendItemType(modelFriend.friendType);
    }

    public void setFriendRequest(ModelFriendRequest request) {
        this.modelFriendRequest = request;
        this.modelFriend = null;

        this.beanFriend = request.beanFriendRequest.friend;
        // Request rows carry no social info, so no second name line is drawn for them.
        this.beanSocialInfo = null;

        updateFriendToUI();
        setFriendItemType(request.friendType);
    }

    private void updateFriendToUI() {
        nameText.text = beanFriend.userSnapshot.userName;
        if (beanSocialInfo != null) {
            // Adds the social network name in brackets on a second line.
            nameText.text += string.Format("\n[{0}]", beanSocialInfo.snUserName);
        }

        IconMgr.setUserAvatarInImage(avartarImg, beanFriend.userSnapshot.userAvatar, "Barbtooth skill", false, false);
        levelText.text = beanFriend.userSnapshot.userLevel.ToString();

        // lastLoginDays counts whole days; the flag passed with it is true only when at least one
        // day has passed.
        int days = lastLoginDays();
        lastLoginText.LocalizeWith(days > 0, days);

        // Only friend rows, not request rows, have a model that can say whether a gift may be
        // sent.
        if (modelFriend != null) {
            ViewMgr.setButtonEnabled(sendHonorBtn, modelFriend.CanSendGift());
        }
    }

    void onClick(GameObject go) {
        // Ignores clicks before a friend or request has been bound.
        if (beanFriend == null) {
            return;
        }

        if (go == acceptBtn.gameObject) {
            // Refuses to accept once the in-game friend list has reached its limit.
            if (GameUser.inst.modelSocial.getInGameFriends().Count >= ModelSocial.INGAME_FRIENDS_LIMIT) {
                ViewMgr.showNormalTip("Too many in game friends already", "Remove some friends from in game list.", acceptBtn.gameObject);
                return;
            }

            RpcCommandActionOnFriendRequests rpcCmd = new RpcCommandActionOnFriendRequests(itemType, FriendRequestActionType.ACCEPT,
                new List<string>() { beanFriend.userId },
                onAcceptFriendRequestSuccess);
            rpcCmd.execute();
            ViewMgr.showLoading();
        } else if (go == sendHonorBtn.gameObject) {
            RpcCommandActionOnFriends rpcCmd = new RpcCommandActionOnFriends(itemType, FriendActionType.SEND_GIFT,
                new List<string>() { beanFriend.userId },
                onSendHonorSuccess
                );
            rpcCmd.execute();
            ViewMgr.showLoading();
        } else if (go == deleteBtn.gameObject) {
            // An in-game friend is removed as a friendship; an incoming or outgoing request is
            // removed as a request, each with its own success callback.
            switch (itemType) {
                case FriendItemType.INGAME_FRIEND: {
                        RpcCommandActionOnFriends rpcCmd = new RpcCommandActionOnFriends(itemType, FriendActionType.DELETE,
                            new List<string>() { beanFriend.userId },
                           onDeleteFriendSuccess
                           );
                        rpcCmd.execute();
                    }
                    break;
                case FriendItemType.REQUESTED_IN:
                case FriendItemType.REQUESTED_OUT: {
                        RpcCommandActionOnFriendRequests rpcCmd = new RpcCommandActionOnFriendRequests(itemType, FriendRequestActionType.DELETE,
                            new List<string>() { beanFriend.userId },
                            onDeleteFriendRequestSuccess
                            );
                        rpcCmd.execute();
                    }
                    break;
            }
            ViewMgr.showLoading();
        }
        else if (go == addBtn.gameObject) {
            // Refuses to add while outgoing requests are at their limit.
            if (GameUser.inst.modelSocial.getSentFriendRrequests().Count >= ModelSocial.REQUESTS_OUT_LIMIT) {
                ViewMgr.showNormalTip("Too many requests", "Remove some old requests from the outbox.", addBtn.gameObject);
                return;
            }

            RpcCommandActionOnFriends rpcCmd = new RpcCommandActionOnFriends(itemType, FriendActionType.ADD,
                new List<string>() { beanFriend.userId },
                onAddFriendSuccess
                );
            rpcCmd.execute();
            ViewMgr.showLoading();
        } else {
            // The visit and battle buttons have listeners but reach this branch.
            Debug.LogError("Not implemented: " + go.name);
        }
    }

    void onAddFriendSuccess(RpcSuccessParam data) {
        ViewMgr.hideLoading();
        ResponseActionOnFriends beanData = data.getBean<ResponseActionOnFriends>();
        // Rows reached through setFriend set modelFriend; its AttachedData is cast to the search
        // panel, which then switches to the outgoing tab.
        GameUser.inst.modelSocial.AddFriend(modelFriend);
        FriendRequestAdded.Invoke(beanFriend);
        ((ComSocialSearchPanel)modelFriend.AttachedData).SwitchToOutTabAndRefresh();
    }

    void onSendHonorSuccess(RpcSuccessParam data) {
        ViewMgr.hideLoading();
        ResponseActionOnFriends beanData = data.getBean<ResponseActionOnFriends>();
        // Grants the returned rewards, then records server time as the last gift time so the
        // redraw can disable the gift button through CanSendGift.
        GameUser.inst.addReward(beanData.rewards, ItemPurpose.SOCIAL);
        modelFriend.SetLastGiftSentTime(RpcProxy.inst.getServerTimeMS());
        updateFriendToUI();
        // Plays the reward animation starting from the gift button.
        ComShopItem.tempRewardAnim(beanData.rewards, this.sendHonorBtn.gameObject);
    }

    void onDeleteFriendSuccess(RpcSuccessParam data) {
        ViewMgr.hideLoading();
        ResponseActionOnFriends beanData = data.getBean<ResponseActionOnFriends>();
        GameUser.inst.modelSocial.DeleteInGameFriend(modelFriend);
        ((ComSocialInGamePanel)modelFriend.AttachedData).Refresh();
    }

    void onAcceptFriendRequestSuccess(RpcSuccessParam data) {
        ViewMgr.hideLoading();
        ResponseActionOnFriendRequests beanData = data.getBean<ResponseActionOnFriendRequests>();
        GameUser.inst.modelSocial.AcceptFriendRequest(modelFriendRequest);
        ((ComSocialSearchPanel)modelFriendRequest.AttachedData).Refresh();
    }

    void onDeleteFriendRequestSuccess(RpcSuccessParam data) {
        ViewMgr.hideLoading();
        ResponseActionOnFriendRequests beanData = data.getBean<ResponseActionOnFriendRequests>();

        // Removes from the received list for incoming requests and from the sent list otherwise.
        if (itemType == FriendItemType.REQUESTED_IN) {
            GameUser.inst.modelSocial.DeleteReceivedFriendRequest(modelFriendRequest);
        } else {
            GameUser.inst.modelSocial.DeleteSentFriendRequest(modelFriendRequest);
        }

        ((ComSocialSearchPanel)modelFriendRequest.AttachedData).Refresh();
    }

    int lastLoginDays() {
        // Milliseconds since last login divided by 3600000 gives whole hours, then by 24 whole
        // days: 50 hours ago gives 2 days, 23 hours gives 0.
        int hours = (int)((RpcProxy.inst.getServerTimeMS() - (long)beanFriend.userSnapshot.lastLoginTime) / 3600000);
        return hours / 24;
    }
}
