/*
 * Drives the tutorial. It tracks progress as an ordered main step number plus a bit mask of
 * finished mini tutorials, and saves that progress through RPC. It holds the registered
 * TutorialStep list and sends each game event to the first step whose trigger and condition match;
 * onEvent checks per-trigger listener counts and then prunes finished steps. It also owns the
 * guidance visuals: an arrow pinned to a UI element found by key, and an NPC speech box whose
 * portrait slides in and out with DOTween. npcSay and npcHide only set pending state; update,
 * called each frame after setUI, resolves arrow targets and advances the speech state machine,
 * with isPlaying keeping animations one at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class ModelTutorial {

	/// <summary>
	/// Bit flags combined into _tutorialMask through setMask, clearMask and hasMask.
	/// </summary>
	public const uint Mask_no_victory = 1;
	public const uint Mask_no_die = 2;
	/// <summary>
	/// Alias so callers can name the shop step as the recruit condition.
	/// </summary>
	public static class Condition { public const int RECRUIT = TutorialStep.Step_shop; }

	/// <summary>
	/// Sentinel stored in _nextNPC by npcHide; updateNpcSpeech compares against it to play the
	/// slide-out instead of showing a speaker.
	/// </summary>
	const string NpcToHide = "_n_h_";
	/// <summary>
	/// _stepList holds every registered step in registration order; _mainStepList is the subset
	/// added with addToMain, and onEvent searches it only to pick where its scan starts.
	/// </summary>
	private List<TutorialStep> _stepList = new List<TutorialStep>();
	private List<TutorialStep> _mainStepList = new List<TutorialStep>();
	/// <summary>
	/// Number of live steps listening to each trigger id; onEvent ignores triggers whose count is
	/// missing or zero, and removeFinishedTutorial decrements it for each trigger of a removed
	/// step.
	/// </summary>
	private Dictionary<int, int> _eventListenerCountList = new Dictionary<int, int>();

	private UITutorial _ui;
	private string _arrowKey;
	private int _arrowPosition;
	private int _arrowYoff;
	private GameObject _arrowTarget;
	private ComTutorialArrow _comArrow;

	private string _npcText;
	/// <summary>
	/// An x of -11000 marks these as not yet captured; npcSay copies the prefab's layout into them
	/// on its first call and restores from them when no special layout applies.
	/// </summary>
	private Vector2 _originalSize = new Vector2(-11000f, 0);
	private Vector2 _originalTxtPos = new Vector2(-11000f, 0);
	private Vector2 _originalImageSize = new Vector2(-11000f, 0);
	private Vector2 _originalImagePos = new Vector2(-11000f, 0);
	private ComTutorialNPC _comNPC;

	private string _currentNPC;
	private string _nextNPC;
	private bool _fromRight;

	private List<string> _forceButtonList;
	public string currentStepId;
	/// <summary>
	/// While true, onEvent drops every event; it is held during event handling and stays set after
	/// skipAll or once no steps remain.
	/// </summary>
	private bool _disableTrigger;

	private uint _tutorialMask;

	/// <summary>
	/// Single slot for an npcSay call that arrived while an animation was playing; a later call
	/// replaces it, and the slide-out completion runs it.
	/// </summary>
	private System.Action _onPlayDone;

	/// <summary>
	/// A null user leaves both progress values at zero.
	/// </summary>
	public ModelTutorial(VALRARIX.BeanUser user){
		if (user != null) {
			this.tutorialStep = user.tutorialStep;
			this.miniTutorialStep = user.miniTutorialStep;
		}
		_forceButtonList = new List<string>();
		bgClick = true;

		superSkillId = new List<int>();
	}

	/// <summary>
	/// Set by saveStep for main progress and raised by initScript when any main script reports
	/// isPushed.
	/// </summary>
	public bool isMainOn{
		get;
		private set;
	}

	public bool isOn{
		get;
		private set;
	}

	public int tutorialStep{
		get;
		private set;
	}

	public int miniTutorialStep{
		get;
		private set;
	}

	public List<int> superSkillId{
		get;
		private set;
	}

	public bool bgClick{
		get;
		private set;
	}

	public bool isPlaying{
		get;
		private set;
	}

	/// <summary>
	/// Blocks all further events, drops pending delayed RPC calls and saves main step 6, which
	/// turns isMainOn off; once the server confirms, the user is reset and the main menu scene
	/// reloaded.
	/// </summary>
	public void skipAll(){

		System.Action<RpcSuccessParam> action = (RpcSuccessParam o) => {
			GameUser.inst.reset();
			Helper.changeScene("gameMainMenu", true, false);
		};

		_disableTrigger = true;
		RpcProxyDelegator.getInst().clearAllDelayCall();
		this.saveStep(6, false, action);
	}

	public void checkStart(){
		if (this.isMainOn) {
			TutorialScript.checkTutorialMonster ();
		}
	}

	/// <summary>
	/// Main progress is ordered, mini progress is a set of bits. With tutorialStep 3, stepId 2
	/// counts as done; with miniTutorialStep 5, stepId 4 is done and stepId 2 is not. Ids of zero
	/// or below are never done.
	/// </summary>
	public bool isStepDone(int stepId, bool isMini = false){
		if (stepId <= 0) {
			return false;
		}
		if (isMini) {
			return (this.miniTutorialStep & stepId) != 0;
		} else {
			return this.tutorialStep >= stepId;
		}
	}

	/// <summary>
	/// Mini saves OR the bit into the mask and send the whole mask; main saves replace the step
	/// outright, so a lower id moves progress back, and any step of 6 or more turns isMainOn off.
	/// Non-positive ids are ignored.
	/// </summary>
	public void saveStep(int stepId, bool isMini, System.Action<RpcSuccessParam> onSuccess = null){
		if (stepId <= 0) {
			return;
		}
		if (isMini) {
			this.miniTutorialStep |= stepId;
			RpcCommandSaveTutorial cmd = new RpcCommandSaveTutorial (this.miniTutorialStep, isMini, onSuccess);
			cmd.execute ();
		} else {
			this.tutorialStep = stepId;
			this.isMainOn = this.tutorialStep < 6;
			RpcCommandGetCurrentUser.debugTutorialStep = stepId;
			RpcCommandSaveTutorial cmd = new RpcCommandSaveTutorial (this.tutorialStep, isMini, onSuccess);
			cmd.execute ();
		}
	}



	public void initScript(){
		// Each script's isPushed result is ORed in, so values already true are kept. isMainOn
		// comes only from the four main scripts; isOn takes those plus every mini script,
		// including five spirit reward variants and chapter ends 1 to 7.
		this.isMainOn |= new Tutorial1x1IntroBattle().isPushed();
		this.isMainOn |= new Tutorial2Battle ().isPushed ();
		this.isMainOn |= new Tutorial3Shop ().isPushed ();
		this.isMainOn |= new Tutorial4BattleAgain ().isPushed ();
		this.isOn = this.isMainOn;
		this.isOn |= new TutorialMiniEquipJewel ().isPushed ();
		this.isOn |= new TutorialMiniFarm ().isPushed ();
		this.isOn |= new TutorialMiniQuest ().isPushed ();
		this.isOn |= new TutorialMiniDailyBonus ().isPushed ();
		this.isOn |= new TutorialMiniSpiritTeam ().isPushed ();
		this.isOn |= new TutorialMiniSpiritBattle ().isPushed ();
		this.isOn |= new TutorialMiniDungeon ().isPushed ();
		this.isOn |= new TutorialMiniTower().isPushed();
		this.isOn |= new TutorialMiniPvp ().isPushed ();
		this.isOn |= new TutorialMiniHonor().isPushed();
		this.isOn |= new TutorialMiniMonsterUpgrade ().isPushed ();
		this.isOn |= new TutorialMiniSocial ().isPushed ();
		this.isOn |= new TutorialMiniMail ().isPushed ();
		this.isOn |= new TutorialMiniFuse ().isPushed();
		this.isOn |= new TutorialMiniSpiritReward (16384, 870).isPushed();
		this.isOn |= new TutorialMiniSpiritReward (32768, 871).isPushed();
		this.isOn |= new TutorialMiniSpiritReward (65536, 872).isPushed();
		this.isOn |= new TutorialMiniSpiritReward (131072, 873).isPushed();
		this.isOn |= new TutorialMiniSpiritReward (262144, 874).isPushed();
		for (int i = 1;i<=7;i++){
			this.isOn |= new TutorialMiniChapterEnd(i,10).isPushed();

		}
	}

	public void addSuperSkill(int skillId){
		// Duplicates are skipped, so the list behaves as a set.
		if (!this.superSkillId.Contains (skillId)) {
			this.superSkillId.Add (skillId);
		}
	}

	public void removeSuperSkill(int skillId){
		this.superSkillId.Remove (skillId);
	}

	public void setBgClick(bool able){
		this.bgClick = able;
	}

	public void setMask(uint mask){
		// Masks are combined bitwise, so several can be active together; hasMask is true if any
		// bit of its argument is set.
		_tutorialMask |= mask;
	}

	public void clearMask(uint mask){
		_tutorialMask &= ~mask;
	}

	public bool hasMask(uint mask){
		return (_tutorialMask & mask) != 0;
	}

	/// <summary>
	/// 游戏端事件
	/// </summary>
	public static void onGameEvent(int id, string param = null){
		// Static entry point; events are dropped when there is no model or isOn is false.
		ModelTutorial model = GameUser.inst.modelTutorial;
		if (model != null && model.isOn) {
			model.onEvent (id, param);
		}
	}

	public TutorialStep addStep(TutorialScript script,string id, bool addToMain){
		// Call order sets the scan order used by onEvent.
		TutorialStep step = new TutorialStep (script, id);
		_stepList.Add (step);
		if (addToMain) {
			_mainStepList.Add(step);
		}
		return step;
	}

	public void addListenerCount(int trigger){
		if (!_eventListenerCountList.ContainsKey (trigger)) {
			_eventListenerCountList.Add (trigger, 0);
		}
		_eventListenerCountList [trigger]++;
	}

	/// <summary>
	/// When no tutorial is running, the scan starts at the first matching main step, located in
	/// _stepList; if none matches, nothing runs. While one is running, the scan starts at 0. Only
	/// the first matching step from there executes. Example: steps [A, B, C] with main [B], where A
	/// and B both match, runs B, not A.
	/// </summary>
	public void onEvent(int trigger, string param = null){
		if (_disableTrigger) {
			return;
		}
		if (!_eventListenerCountList.ContainsKey (trigger) || _eventListenerCountList [trigger] <= 0) {
			return;
		}
		// Set before execute so that events raised during the step are dropped instead of
		// re-entering the scan.
		_disableTrigger = true;
		int index = -1;
		if(!GameUser.modelStaticField.isTutorialRunning){
			for (int i = 0; i < _mainStepList.Count; ++i) {
				TutorialStep step = _mainStepList [i];
				if (step.isMatchTrigger (trigger, param) && step.isMatchCondition ()) {
					index = _stepList.IndexOf (step);
					break;
				}
			}
		}else{
			index = 0;
		}
		if (index >= 0) {
			for (int i = index; i < _stepList.Count; ++i) {
				TutorialStep step = _stepList [i];
				if (step.isMatchTrigger (trigger, param) && step.isMatchCondition ()) {
					currentStepId = step.id;
					step.execute ();

					_disableTrigger = false;

					UITutorial ui = ViewMgr.Get<UITutorial> ();
					if (ui != null) {
						ui.ingoreTemp = true;
					}

					this.removeFinishedTutorial();
					return;
				}
			}
		}
		_disableTrigger = false;
	}

	private void removeFinishedTutorial() {
		// Walks backward so RemoveAt does not shift entries still to be visited.
		for (int i = _stepList.Count - 1; i >= 0; --i) {
			if (_stepList [i].isFinished) {
				List<TutorialTrigger> triggers = _stepList [i].triggerList;
				for (int j = 0; j < triggers.Count; j++) {
					_eventListenerCountList [triggers[j].triggerId]--;
				}

				int index = _mainStepList.IndexOf (_stepList [i]);
				if (index >= 0) {
					_mainStepList.RemoveAt (index);
				}
				_stepList.RemoveAt (i);
			}
		}

		// With no steps left, every later event is ignored.
		if (_stepList.Count == 0) {
			_disableTrigger = true;
		}
	}

		

	public void setUI(UITutorial ui) {
		// update does nothing until this has been called; it also clears the speech state.
		_ui = ui;
		this.reset();
	}

	private void reset(){
		this.isPlaying = false;
		_currentNPC = null;
	}

	public void forceButtion(string key, bool reset){
		// A null key with reset true only clears the list.
		if (reset) {
			_forceButtonList.Clear ();
		}
		if (key != null) {
			_forceButtonList.Add (key);
		}
	}

	public bool canClick(string key){
		// An empty list allows every key; otherwise only listed keys and the two fixed keys pass.
		return _forceButtonList == null || _forceButtonList.Count <= 0
			|| key == "_sb_skip"
				|| key == "____al____"
				|| _forceButtonList.Contains (key);
	}
	public void showArrow(string key, int position, int yoff = 0){
		// Only records the target; update looks the element up by key and places the arrow each
		// frame.
		this.clearArrow ();
		_arrowKey = key;
		_arrowPosition = position;
		_arrowTarget = null;
		_arrowYoff = yoff;
		this.initComArrow ();
	}

	private void initComArrow(){
		// Created once, lazily, and kept hidden until update finds a target.
		if (_comArrow == null) {
			_comArrow = AllPrefabs.inst.instantiateGameObject ("ComArrow").GetComponent<ComTutorialArrow> ();
			_comArrow.gameObject.SetActive (false);
		}
	}

	public void clearArrow(){
		_arrowKey = null;
		_arrowTarget = null;
		if (_comArrow != null) {
			_comArrow.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// 显示NPC对话
	/// </summary>
	/// <param name="text">Text.</param>
	/// <param name="yOff">Y off.</param>
	/// <param name="npcImage">Npc image. evil god, knight, NULL(not showing npc but still showing textbox)</param>
	/// <param name="showContinue">If set to <c>true</c> show continue.</param>
	/// <param name="typeId">Type identifier.</param>
	/// <param name="useTypeIcon">If set to <c>true</c> use type icon.</param>
	/// <param name="hideNpcHead">If set to <c>true</c> hide npc head.</param>
	public void npcSay(string text, int yOff = 0, string npcImage = "", bool showContinue = false, int typeId = 0, bool useTypeIcon = false, bool hideNpcHead = false, bool fromRight = false){
		// While an animation plays, the call is stored in _onPlayDone and replayed later.
		// Otherwise the box is laid out at once with its content hidden, and updateNpcSpeech picks
		// the transition.
		if (isPlaying) {
			System.Action callback = () => {
				this.npcSay(text, yOff, npcImage, showContinue, typeId, useTypeIcon, hideNpcHead, false);
			};
			_onPlayDone = callback;
		} else {
			_fromRight = fromRight;
			text = LangManager.inst.getText (text);
			// The name is looked up before hideNpcHead blanks the image, so a hidden head still
			// yields that speaker's name; an empty image uses the npc_shop name.
			string npcName = LangManager.inst.getText("NAME_" + (npcImage == string.Empty ? "npc_shop".ToUpper() : npcImage.ToUpper()));

			if (hideNpcHead) {
				npcImage = string.Empty;
			}

			// These portraits force a typeId, so their displayed name comes from IconMgr further
			// down.
			if (npcImage == "npc_huonv") {
				typeId = 3632;
			} else if (npcImage == "npc_longqi") {
				typeId = 3629;
			} else if (npcImage == "npc_jiangjun") {
				typeId = 3331;
			}

			_onPlayDone = null;

			_npcText = text;
			_nextNPC = npcImage;
			if (_comNPC == null) {
				_comNPC = AllPrefabs.inst.instantiateGameObject ("ComTutorialNPC").GetComponent<ComTutorialNPC> ();
				_comNPC.gameObject.SetActive (false);
			}

			// True only before the first capture, so the prefab's layout is recorded once.
			if (_originalSize.x < -10000) {
				this._originalSize = this._comNPC.textContainer.transform.AsRectTransform ().sizeDelta;
				this._originalTxtPos = this._comNPC.textContainer.transform.AsRectTransform ().anchoredPosition;
				this._originalImagePos  = this._comNPC.imgNPC.rectTransform.anchoredPosition;
				this._originalImageSize = this._comNPC.imgNPC.rectTransform.sizeDelta;
			}

			int type = 0;
			// IDToType is consulted only when useTypeIcon is set; types 12 and 16 get fixed
			// portrait layouts, all others the captured originals.
			if (useTypeIcon && typeId != 0) {
				type = IDToType.getType(typeId);
			}

            //tw 教学元素太大
            if (type == 12)
            {
                this._comNPC.imgNPC.rectTransform.sizeDelta = new Vector2(128, 128);
                this._comNPC.imgNPC.rectTransform.anchoredPosition = new Vector2(22, 196);
                this._comNPC.textContainer.transform.AsRectTransform().anchoredPosition = new Vector2(-190, -118);
            }
            else if (type == 16) {
                this._comNPC.imgNPC.rectTransform.sizeDelta = new Vector2(230, 230);
                this._comNPC.imgNPC.rectTransform.anchoredPosition = new Vector2(213, 105);

                this._comNPC.textContainer.transform.AsRectTransform().anchoredPosition = _originalTxtPos;
            } else {
                this._comNPC.imgNPC.rectTransform.sizeDelta = _originalImageSize;
                this._comNPC.imgNPC.rectTransform.anchoredPosition = _originalImagePos;

                this._comNPC.textContainer.transform.AsRectTransform().anchoredPosition = _originalTxtPos;
            }

			// The right side anchors the portrait bottom-right, flips it horizontally and mirrors
			// the text box x, so the layout set just above must come first.
			if (this._fromRight) {
				this._comNPC.imgNPC.rectTransform.anchorMax = new Vector2 (1, 0);
				this._comNPC.imgNPC.rectTransform.anchorMin = new Vector2 (1, 0);
				this._comNPC.imgNPC.rectTransform.localScale = new Vector3 (-1, 1, 1);
				this._comNPC.textContainer.transform.AsRectTransform ().anchoredPosition = new Vector2(-_comNPC.textContainer.transform.AsRectTransform ().anchoredPosition.x, _comNPC.textContainer.transform.AsRectTransform ().anchoredPosition.y);
			} else {
				this._comNPC.imgNPC.rectTransform.anchorMax = new Vector2 (0, 0);
				this._comNPC.imgNPC.rectTransform.anchorMin = new Vector2 (0, 0);
				this._comNPC.imgNPC.rectTransform.localScale = new Vector3 (1, 1, 1);
			}
			// Height is reset to the original here; setNPCVisible then grows it to fit the text.
			this._comNPC.textContainer.transform.AsRectTransform().sizeDelta = _originalSize;
			this._comNPC.gameObject.SetActive (true);
			// Passing false keeps the local layout values instead of preserving world position.
			this._comNPC.gameObject.transform.SetParent (ViewMgr.mTagTip.transform, false);

			this._comNPC.txtNPC.text = text;
			this._comNPC.txtContinue.text = showContinue ? LangManager.inst.getText ("TUTORIAL_TOUCH") : string.Empty;
			this._comNPC.setTextOffset (yOff);

			if (typeId != 0) {
				this._comNPC.txtName.text = IconMgr.getDisplayName (typeId);
			} else {
				this._comNPC.txtName.text = npcName;
			}

			if (npcImage != string.Empty) {
				this._comNPC.imgNPC.gameObject.SetActive (true);
				this._comNPC.imgNPC.sprite = ResManager.instance.loadAsset<Sprite> (npcImage);
			} else {
				this._comNPC.imgNPC.gameObject.SetActive (false);
			}

			// Content stays hidden until the transition in updateNpcSpeech shows it.
			this.setNPCVisible (false);
			this.updateNpcSpeech ();
		}
	}

	/// <summary>
	/// 隐藏对话框
	/// </summary>
	public void npcHide() {
		// Takes effect on the next updateNpcSpeech, which slides the box out.
		_npcText = null;
		_nextNPC = NpcToHide;
	}

	public void update(){
		if (_ui == null) {
			return;
		}
		this.updateNpcSpeech ();
		if (_arrowKey != null) {
			// The target is resolved by key on every call, so the arrow follows the element; while
			// it cannot be found, the arrow is hidden.
			_arrowTarget = ComTutorialName.getTarget (_arrowKey);
			if (_arrowTarget != null) {
				this.initComArrow ();
				_comArrow.gameObject.SetActive (true);
				_comArrow.init (ViewMgr.mTagTip, _arrowTarget, _arrowPosition);
				_comArrow.gameObject.transform.SetParent (_arrowTarget.transform, false);
				ComTip.setPosition (_arrowTarget, _comArrow.gameObject, ViewMgr.mTagTip, _arrowPosition, 0, _arrowYoff, false);
			} else {
				if (_comArrow != null && _comArrow.gameObject != null && _comArrow.gameObject.activeSelf) {
					_comArrow.gameObject.SetActive (false);
				}
			}
		} else if (_comArrow != null) {
			if (_arrowTarget != null) {
				ComTip.setPosition (_arrowTarget, _comArrow.gameObject, ViewMgr.mTagTip, _arrowPosition, 0, _arrowYoff, false);
			} else {
				this.clearArrow ();
			}
		}
	}

	private void setNPCVisible(bool visible){
		// The root stays active either way; only the portrait and text toggle.
		this._comNPC.gameObject.SetActive (true);
		if (visible) {
			this._comNPC.imgNPC.gameObject.SetActive (_currentNPC != string.Empty);
			this._comNPC.txtNPC.gameObject.SetActive (true);
			RectTransform textRect = this._comNPC.textContainer.transform.AsRectTransform ();
			// Adds extra lines of height: 2.5 when a continue prompt is shown, 1.5 otherwise.
			// Example: preferred height 60 over 3 lines gives 20 per line, so 110 with the prompt
			// or 90 without.
			float height = _comNPC.txtNPC.preferredHeight;
			if (_comNPC.txtContinue.text != string.Empty) {
				height += height / this._comNPC.txtNPC.cachedTextGeneratorForLayout.lineCount * 2.5f;
			} else {
				height += height / this._comNPC.txtNPC.cachedTextGeneratorForLayout.lineCount * 1.5f;
			}


			textRect.sizeDelta = new Vector2 (textRect.sizeDelta.x, height);
		} else {
			this._comNPC.imgNPC.gameObject.SetActive (false);
			this._comNPC.txtNPC.gameObject.SetActive (false);
		}

	}

	private void updateNpcSpeech(){
		// State machine over pending _nextNPC versus _currentNPC. isPlaying stops a new transition
		// from starting mid-animation; completion callbacks clear it, and all but the text-only
		// entrance call this again to handle anything pending.
		if (_nextNPC != null && !this.isPlaying) {
			this.isPlaying = true;
			if (_nextNPC == NpcToHide) {
				_nextNPC = null;
				_currentNPC = null;

				// Captured so the position can be restored after the slide-out and the next
				// slide-in starts from the resting spot.
				Vector3 pos = this._comNPC.imgNPC.transform.localPosition;
				TweenCallback callback = () => {
					this._comNPC.imgNPC.transform.localPosition = pos;
					this._comNPC.gameObject.SetActive(false);
					this.isPlaying = false;
					if (_onPlayDone != null) {
						_onPlayDone();
						_onPlayDone = null;
					}
					this.updateNpcSpeech ();
				};

				// Slides 800 units away toward the portrait's own side.
				float offset = _fromRight ? 800 : -800;
				Sequence seq = DOTween.Sequence();
				Tween t1 = this._comNPC.imgNPC.transform.DOLocalMoveX (pos.x + offset, 0.5f).SetEase(Ease.InOutQuint).OnComplete(callback);
				t1 = this._comNPC.textContainer.transform.DOScale (new Vector3 (0,0,1), 0.3f);
			} else if (_nextNPC == _currentNPC) {
				// Same speaker: the text is shown and resized, with no animation.
				this.setNPCVisible (true); 
				_nextNPC = null;
				this.isPlaying = false;
			} else {
				// A change of speaker while one is shown switches the portrait at once, without
				// animation.
				if (_currentNPC == null) {
					if (_nextNPC != string.Empty) {
						_currentNPC = _nextNPC;
						_nextNPC = null;
						this.setNPCVisible (true);
						TweenCallback callback = () => {
							this.isPlaying = false;
							this.updateNpcSpeech ();
						};
						// The portrait starts 800 units off to its side and slides back over 0.3s;
						// the text scales in from 0.5s over 0.2s.
						float offset = _fromRight ? 800 : -800;
						Vector3 pos = this._comNPC.imgNPC.transform.localPosition;
						this._comNPC.imgNPC.transform.localPosition = new Vector3 (pos.x + offset, pos.y);
						this._comNPC.textContainer.transform.localScale = new Vector3 (0, 0, 1);
						Sequence seq = DOTween.Sequence ();
						Tween t1 = this._comNPC.imgNPC.transform.DOLocalMoveX (pos.x, 0.3f).SetEase(Ease.InOutQuint);
						seq.Append (t1);
						seq.Insert (0.5f, this._comNPC.textContainer.transform.DOScale (new Vector3 (1, 1, 1), 0.2f));
						seq.OnComplete (callback);

					} else {
						// Empty portrait: only the text box scales in.
						_currentNPC = _nextNPC;
						_nextNPC = null;
						this.setNPCVisible (true);
						TweenCallback callback = () => {
							this.isPlaying = false;
						};
						Vector3 pos = this._comNPC.imgNPC.transform.localPosition;
						this._comNPC.textContainer.transform.localScale = new Vector3 (0, 0, 1);
						Tween t2 = this._comNPC.textContainer.transform.DOScale (new Vector3 (1, 1, 1), 0.2f).OnComplete (callback);
					}
				} else {
					_currentNPC = _nextNPC;
					_nextNPC = null;
					this.setNPCVisible (true);
					this.isPlaying = false;
				}
			}
		}
	}
}
