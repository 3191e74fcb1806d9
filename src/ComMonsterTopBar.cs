/*
 * Slides a top bar in from above and back out, and holds a resource display whose per-type
 * visibility can be set before or after that display exists. show places the bar one bar height
 * above its resting position and tweens it down; hide tweens it up by the same height. Visibility
 * requests made before Start are stored in _resourceVisibility and replayed once Start creates the
 * ComTopResource.
 */
using UnityEngine;
using System.Collections.Generic;
using PB;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class ComMonsterTopBar : ComponentAnimationBase {
	public Button backBtn;
	public Text titleTxt;

	private ComTopResource _resource;
	private Vector2 _sizeDelta;
	private Dictionary<int, bool> _resourceVisibility;
	private Vector3 _originPos = Vector3.zero;

	public ComMonsterTopBar() {
		_resourceVisibility = new Dictionary<int, bool>();
	}

	public override void show(float duration) {
		// The resting position and size are captured on first use; a y of 0 is taken to mean they
		// have not been captured yet.
		if (_originPos.y == 0) {
			_originPos = transform.localPosition;
			_sizeDelta = this.gameObject.GetComponent<RectTransform>().sizeDelta;
		}

		Vector3 tempPos = _originPos;
		tempPos.y += _sizeDelta.y;
		transform.localPosition = tempPos;
		transform.DOLocalMoveY(_originPos.y, duration);
	}

	public override void hide(float duration) {
		// Snaps to the resting position first, so the hide tween always starts from there.
		transform.localPosition = _originPos;
		transform.DOLocalMoveY(_originPos.y + _sizeDelta.y, duration);
	}

	void Start() {
		_resource = ViewMgr.addComponentToContainer<ComTopResource>(transform);
		foreach (int resourceType in _resourceVisibility.Keys) {
			_resource.setVisibility(resourceType, _resourceVisibility[resourceType]);
		}
		if (_originPos.y == 0) {
			_originPos = transform.localPosition;
			_sizeDelta = this.gameObject.GetComponent<RectTransform>().sizeDelta;
		}

		registerTutorialKey();
	}

	public void registerTutorialKey() {
		ComTutorialName.setName(backBtn.gameObject, "_ui_monster_back", true);
	}

	public void setResourceVisibility(int resourceType, bool visibility) {
		if (_resource != null) {
			_resource.setVisibility(resourceType, visibility);
			
		}
		// Stored even when applied right away, so the latest value per type is kept.
		_resourceVisibility[resourceType] = visibility;
	}

	/// <summary>
	/// Unlike setResourceVisibility, calls made before Start are dropped rather than stored.
	/// </summary>
	public void setVisit(string name, bool show) {
		if (_resource != null) {
			_resource.setVisit(name, show);
			
		}
	}
		
	void Update() {
	}

	void OnGUI() {
	}

	protected void OnButtonClick(GameObject go) {
	}
}
