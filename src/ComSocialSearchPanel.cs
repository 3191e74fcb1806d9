/*
 * Drives the search tab. One scroll view lists friend requests and is switched between received
 * and sent by two tab buttons, while another lists the search results. Finishing an edit in the
 * input field, or pressing search, sends a server request with the text, and its reply replaces
 * the model's result list and redraws the results. Awake builds both request delegates once and
 * swaps them into the shared scroll view as the tabs change.
 */
using UnityEngine;
using UnityEngine.UI;
using VALRARIX;

public class ComSocialSearchPanel : MonoBehaviour {
	public Button requestInButton= null;
	public Button requestOutButton = null;
	public Button searchButton = null;
	public InputField searchInput = null;
	public Text searchResultTitleText = null;
	public Text requestsNumberText = null;
	public ScrollView requestsScrollView = null;
	public ScrollView searchResultScrollView = null;

	private IScrollDelegate requestsInScrollDelegate = null;
	private IScrollDelegate requestsOutScrollDelegate = null;
	/// <summary>
	/// True while the received-requests tab is shown, and Refresh and the counter read it to keep
	/// the current tab.
	/// </summary>
	private bool _inTab = true;
	/// <summary>
	/// The last text sent. Awake sends it empty, and UpdateSearchResult picks the title variant by
	/// whether it is empty.
	/// </summary>
	private string searchString = string.Empty;
	
	void Awake() {

		EventTriggerListener.Get(searchButton.gameObject).onClick = RefreshSearch;
		EventTriggerListener.Get(requestInButton.gameObject).onClick = SwitchRequestInTab;
		EventTriggerListener.Get(requestOutButton.gameObject).onClick = SwitchRequestOutTab;
		
		searchInput.onEndEdit.AddListener(SearchOrRecommendateFriends);
		requestsInScrollDelegate = new ModelListBackedScrollDelegate<ModelFriendRequest, ComFriendItem>(GameUser.inst.modelSocial.getReceivedFriendRequests(), "ComFriendItem", this);
		requestsOutScrollDelegate = new ModelListBackedScrollDelegate<ModelFriendRequest, ComFriendItem>(GameUser.inst.modelSocial.getSentFriendRrequests(), "ComFriendItem", this);
		searchResultScrollView.scrollDelegate = new ModelListBackedScrollDelegate<ModelFriend, ComFriendItem>(GameUser.inst.modelSocial.getRecommendatedFriends(), "ComFriendItem", this);

		//refresh
		SwitchRequestsTab(_inTab);
		SearchOrRecommendateFriends(searchString);
	}
	
	/// <summary>
	/// Resends the last submitted text, not whatever is currently typed in the field.
	/// </summary>
	public void RefreshSearch(GameObject go) {
		SearchOrRecommendateFriends(searchString);
	}
	
	public void SwitchRequestInTab(GameObject go) {
		SwitchRequestsTab(true);
	}
	
	public void SwitchRequestOutTab(GameObject go) {
		SwitchRequestsTab(false);
	}
	
	public void SwitchRequestsTab(bool inTab) {
		_inTab = inTab;
		// The button of the tab now shown is disabled and the other is enabled.
		ViewMgr.setButtonEnabled(requestInButton, !inTab);
		ViewMgr.setButtonEnabled(requestOutButton, inTab);
		requestsScrollView.scrollDelegate = inTab ? requestsInScrollDelegate: requestsOutScrollDelegate;
		requestsScrollView.RefreshCells();
		requestsScrollView.SetPositionToIndex(0);
		updateFriendRequestsCounter();
	}
	
	private void SearchOrRecommendateFriends(string value) {
		// The loading indicator is hidden only in the success callback.
		ViewMgr.showLoading();
		searchString = value;
		RpcCommandSearchOrRecommendateFriends request = new RpcCommandSearchOrRecommendateFriends(value, onSearchOrRecommendationSuccess);
		request.execute();
	}
	
	private void onSearchOrRecommendationSuccess(RpcSuccessParam data) {
		ViewMgr.hideLoading();
		ResponseSearchOrRecommendFriends info = data.getBean<ResponseSearchOrRecommendFriends>();
		GameUser.inst.modelSocial.UpdateSearchOrRecommendationFriends(info.friends);
		UpdateSearchResult();
	}
	
	private void UpdateSearchResult() {
		TextLocalizerUtil.LocalizeWith(searchResultTitleText, string.IsNullOrEmpty(searchString));
		searchResultScrollView.RefreshCells();
		searchResultScrollView.SetPositionToIndex(0);
	}
	
	private void updateFriendRequestsCounter() {
		int count = _inTab ? GameUser.inst.modelSocial.getReceivedFriendRequests().Count : GameUser.inst.modelSocial.getSentFriendRrequests().Count;
		// Both tabs show their count against REQUESTS_IN_LIMIT.
		requestsNumberText.text = string.Format("{0}/{1}", count, ModelSocial.REQUESTS_IN_LIMIT);
	}

	public void Refresh() {
		SwitchRequestsTab(_inTab);
		searchResultScrollView.RefreshCells();
		searchResultScrollView.SetPositionToIndex(0);
	}

	/// <summary>
	/// Unlike Refresh, this leaves the search results at their current scroll position.
	/// </summary>
	public void SwitchToOutTabAndRefresh() {
		SwitchRequestsTab(false);
		searchResultScrollView.RefreshCells();
	}
}
