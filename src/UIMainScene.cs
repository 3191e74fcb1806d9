/*
 * Drives the home scene overlay. OnOpened adds the player level, top resource, menu and three
 * floating label components, and finds the tree, house and rock colliders under the "Enviroment"
 * object; OnStarted then fills the labels and spawns 3D models of team 1 with info bars. Every
 * frame Update turns the camera wrapper by horizontal drag and clamps its yaw. A short press and
 * release counts as a tap, which is raycast against the models and then the colliders to open the
 * fuse, social or farm view. Update also re-projects the bars and labels from the main camera onto
 * the UI camera, while onAppear, pauseStage and resumeStage refresh or toggle the scene as other
 * views come and go.
 */
using UnityEngine;
using VALRARIX;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
public class UIMainScene : BaseUIMainSceneView, IUniqueLayer
{
	private ComPlayerLevel _playerLevel;
	private ComTopResource _resources;
	private ComMainMenuButton _mainMenu;
	/// <summary>
	/// Holder whose Y Euler angle Update turns with drags and clamps on every frame.
	/// </summary>
	private GameObject _cameraWrapper;
	/// <summary>
	/// Root environment object; isPaused is derived from its active state.
	/// </summary>
	private GameObject _home;
	private Camera _uiCam;
	/// <summary>
	/// Spawned team models; _bars holds the matching info bar at the same index, which Update
	/// relies on when placing bars.
	/// </summary>
	private List<GameObject> _demos;
	private List<GameObject> _bars;
	/// <summary>
	/// The three scene colliders serve both as tap targets in Update and as anchors for the
	/// floating labels.
	/// </summary>
	private Collider _treeCollider;
	private Collider _houseCollider;
	private Collider _stoneCollider;
	private ComLabelWithBg _treeTxt;
	private ComLabelWithBg _houseTxt;
	private ComLabelWithBg _stoneTxt;
	private GameObject _treeEffect;
	/// <summary>
	/// True from a press not over UI until a left release or a right press ends the drag.
	/// </summary>
	private bool _isRollingDemo = false;
	private Vector3 _mousePoint;
	/// <summary>
	/// Press position, compared with the last pointer position to tell a tap from a drag.
	/// </summary>
	private Vector3 _mouseDownPoint;
	/// <summary>
	/// Frame countdown: the post-decrement test fires when the value is 0, so starting from 100 the
	/// food check runs once every 101 frames (values 100 down to 0).
	/// </summary>
	private int _checkFoodInterval = 100;

	public ComPlayerLevel playerLevel{
		get {
			return _playerLevel;
		}
	}

	public UIMainScene()
	{
		
	}

	protected override void OnCreated()
	{
		base.OnCreated ();

	}

	/// <summary>
	/// Called when the scene is shown again: refreshes the menu buttons, swaps the orchard and fuse
	/// labels between their names and unlock-level hints, offers any pending max-level gem reward
	/// and shows a maintenance notice.
	/// </summary>
	public void onAppear()
	{
		_resources.onAppear ();
		this.gameObject.SetActive (true);
		updateButtonState ();
		if (GameUser.inst.isChallengeUnlocked ()) {
			_resources.setVisibility(18,true);
		}
		if(GameUser.inst.isFarmUnlocked()){

			this._treeTxt.setLabel(LangManager.inst.getText("MAIN_MENU_ORCHARD_LABEL"));
		}else{

			this._treeTxt.setLabel(LangManager.inst.getText("LEVEL_UNLOCK_FARM", GameUser.inst.farmUnlockLevel));
		}
		// The label objects get their own tutorial names, separate from the collider names given
		// in OnOpened.
		ComTutorialName.setName(_treeTxt.label.gameObject, "_main_menu_farm_", true);
		if (GameUser.inst.isFuseUnlocked ()) {
			this._stoneTxt.setLabel (LangManager.inst.getText ("MAIN_MENU_FUSE_LABEL"));

		}
		else {
			this._stoneTxt.setLabel (LangManager.inst.getText ("LEVEL_UNLOCK_FUSE", GameUser.inst.fuseUnlockLevel));
		}
		ComTutorialName.setName (_stoneTxt.label.gameObject, "_main_menu_fuse_", true);

		ComTutorialName.setName (_houseTxt.label.gameObject, "_main_menu_social_", true);

		showReachMaxLvPanel ();
		if (GameUser.inst.maintenanceTime != 0) {
			// Milliseconds until maintenance, cut to whole minutes by integer division; e.g.
			// 150000 ms gives 150 s and then 2 min, and a time already past gives zero or a
			// negative count.
			long ct = GameUser.inst.maintenanceTime - RpcProxy.inst.getServerTimeMS();
			int min = (int)(ct / 1000/60);
			UIInfoPanel.show (LangManager.inst.getText ("MAINTENANCE_TITLE"), LangManager.inst.getText ("MAINTENANCE_HINT", new object[]{min}), LangManager.inst.getText ("BTN_OK"), null, false);
		}
	}

	public void onDisappear()
	{
		this.gameObject.SetActive (false);
	}

	protected override void OnOpened ()
	{
		base.OnOpened ();
		// Components are created here, ahead of OnStarted, which sets text on the labels and reads
		// the colliders.
		this._playerLevel = ViewMgr.addComponentToContainer<ComPlayerLevel>(this.transform);
		this._resources = ViewMgr.addComponentToContainer<ComTopResource>(this.transform);
		this._mainMenu = ViewMgr.addComponentToContainer<ComMainMenuButton> (this.transform);
		GameObject go = GameObject.Find ("Enviroment");
		this._home = go;

		// Colliders are found by fixed hierarchy paths, and each gets a tutorial name that
		// canClickCollider later reads back.
		GameObject treeGo = GameObject.Find("Enviroment/city_new_dashu_001/yb_tree03");
		_treeCollider = treeGo.GetComponent<Collider>();
		ComTutorialName.setName (_treeCollider.gameObject,"_main_menu_farm_collide_",false );
		GameObject houseGo= GameObject.Find("Enviroment/ht_house1");
		_houseCollider = houseGo.GetComponent<Collider>();
		ComTutorialName.setName (_houseCollider.gameObject, "_main_menu_social_collide_", false);

		GameObject stoneGo = GameObject.Find("Enviroment/Home_rock");
		_stoneCollider = stoneGo.GetComponent<Collider>();
		ComTutorialName.setName (_stoneCollider.gameObject, "_main_menu_fuse_collide_", false);

		this._treeTxt = ViewMgr.addComponentToContainer<ComLabelWithBg> (this.transform);
		// Stretches the label backgrounds horizontally, the orchard one to 2.5 and the others to
		// 1.5.
		this._treeTxt.labelBg.transform.DOScaleX (2.5f, 0);
		this._houseTxt = ViewMgr.addComponentToContainer<ComLabelWithBg> (this.transform);
		this._houseTxt.labelBg.transform.DOScaleX (1.5f, 0);
		this._stoneTxt = ViewMgr.addComponentToContainer<ComLabelWithBg> (this.transform);
		this._stoneTxt.labelBg.transform.DOScaleX (1.5f, 0);
		// Each call moves a label to index 0, leaving stone, house and tree first among the
		// siblings, so all three render behind the rest of this view's UI.
		this._treeTxt.transform.SetAsFirstSibling ();
		this._houseTxt.transform.SetAsFirstSibling ();
		this._stoneTxt.transform.SetAsFirstSibling ();
		this._treeEffect = GameObject.Find ("Enviroment/fx_ui_LifeTree");
	}

	public void updateButtonState()
	{
		this._mainMenu.updateButtonState ();
	}

	void checkFoodComplete()
	{
		// The effect shows only when an appointment is set (above zero) and its remaining time is
		// exactly zero; otherwise it is hidden.
		if (GameUser.inst.modelFarm.currentAppointment > 0 && GameUser.inst.modelFarm.getCurrentLeftSec () == 0)
		{
			_treeEffect.SetActive(true);
		}
		else
		{
			_treeEffect.SetActive(false);
		}
	}

	protected override void OnButtonClick (GameObject go)
	{
	}

	protected override void OnStarted ()
	{
		// The lists must exist before resetDemo, which destroys and clears their old contents.
		this._uiCam = ViewMgr.uiCamera;
		this._demos = new List<GameObject> ();
		this._bars = new List<GameObject> ();
		this.resetDemo ();
		this.mSettingBtn.gameObject.SetActive (false);
		this.mLogoutBtn.gameObject.SetActive (false);

		this._cameraWrapper = GameObject.Find ("CameraWrapper");

		// Initial names; onAppear may later replace the orchard and fuse labels with unlock hints.
		_treeTxt.setLabel(LangManager.inst.getText("MAIN_MENU_ORCHARD_LABEL"));
		_houseTxt.setLabel(LangManager.inst.getText("MAIN_MENU_SOCIAL_LABEL"));
		_stoneTxt.setLabel(LangManager.inst.getText("MAIN_MENU_FUSE_LABEL"));
		// Checked once now, so the effect is right before the Update countdown first fires.
		checkFoodComplete();
	}

	/// <summary>
	/// Static, so it runs without the scene instance; it does nothing when no monster has reached
	/// max level.
	/// </summary>
	public static void showReachMaxLvPanel(){
		List<MaxLevelMonster> ls = GameUser.inst.modelMonster.maxLevelMonsterList;
		if (ls.Count > 0) {
			string name = string.Empty;
			int gems = 0;
			// Builds a name list with a trailing ", " and sums the gems; e.g. monsters A and B
			// with 3 and 5 gems give "A, B, " and 8.
			for (int i = 0; i < ls.Count; i++) {
				name += IconMgr.getDisplayName(ls[i].typeId) + ", ";
				gems += ls[i].gemsCount;
			}
			// Two single-character cuts drop the trailing comma and space, turning "A, B, " into
			// "A, B".
			name = name.Substring(0, name.Length - 1);
			name = name.Substring(0, name.Length - 1);
			// Declared first so the confirm callback can capture it and start the fly animation
			// from its confirm button.
			UIPopupMsg panel = null;
			panel = UIPopupMsg.show(LangManager.inst.getText("UI_MONSTER_REACH_MAX_LEVEL_TITLE"), LangManager.inst.getText("UI_MONSTER_REACH_MAX_LEVEL_DESC", new object[]{name,gems}), LangManager.inst.getText("BTN_CONFIRM_LABEL"), () => {
				// On confirm, grants the summed gems as one reward entry, animates it, and clears
				// the pending list so the popup is not offered again.
				List<BeanReward> rs = new List<BeanReward>();
				rs.Add(new BeanReward());
				rs[0].rewards.Add(new BeanItem());
				rs[0].rewards[0].id = (int)ItemID.GEM;
				rs[0].rewards[0].number = gems;
				GameUser.inst.addReward(rs,ItemPurpose.LEVEL_UP);
				ViewMgr.createFlyItem(rs, panel.mConfirmBtn.gameObject);
				GameUser.inst.modelMonster.clearMaxLevelMonster();
			});

			panel.callbackBeforeClose = true;
		}
	}

	/// <summary>
	/// Hides only the environment; the overlay UI itself stays active.
	/// </summary>
	public void pauseStage(){
		_home.SetActive (false);
	}

	/// <summary>
	/// Re-shows the environment and refreshes the buttons; the team models are rebuilt only when
	/// asked.
	/// </summary>
	public void resumeStage(bool shouldResetDemo = false){
		_home.SetActive (true);
		updateButtonState ();
		if (shouldResetDemo) {
			resetDemo ();
		}
	}

	public bool isPaused{
		get{
			return !_home.activeSelf;
		}
	}

	/// <summary>
	/// Rebuilds the team models: team 1 is read with its leader moved to the front and the others
	/// kept in order, e.g. ids 5, 7, 9 with leader 7 give 7, 5, 9.
	/// </summary>
	void resetDemo()
	{
		int teamId = 1;
		ModelMonster mm = GameUser.inst.modelMonster;
		List<int> ids = GameUser.inst.modelMonster.getTeam (teamId).monsterIdList;
		List<BeanMonster> bs = new List<BeanMonster> ();
		for (int i = 0; i < ids.Count; i++) {
			BeanMonster bean = mm.getMonster (ids [i]);
			if (bean.id == GameUser.inst.modelMonster.getTeam (teamId).leaderId) {
				bs.Insert (0, bean);
			} else {
				bs.Add (bean);
			}
		}
		//移除老数据
		for (int i = 0; i < _demos.Count; i++) {
			GameObject.Destroy(_demos[i]);
		}
		for (int i = 0; i < _bars.Count; i++) {
			GameObject.Destroy(_bars[i]);
		}
		this._demos.Clear ();
		this._bars.Clear ();

		// Model i is parented to the scene object "monsterContainer" + (i + 1), so index 0 goes to
		// monsterContainer1; the scene needs one container per team member.
		for (int i = 0; i < bs.Count; i++) {
			ConfigMonster cm = bs [i].configMonster;
			GameObject m = AllPrefabs.inst.instantiateGameObject(cm.prefab);
			m.transform.localPosition = new Vector3 (0, 0, 0);
			m.transform.localRotation = new Quaternion (0, 0, 0, 0);
			m.AddComponent<GameActorRef>();
			m.GetComponentInChildren<Animator> ().SetLayerWeight (1, cm.height);
			// The box collider on the "center" child is what Update raycasts to detect taps on a
			// model.
			GameObject cc = m.transform.Find ("center").gameObject;
			cc.AddComponent<BoxCollider>();
			cc.transform.localScale = Vector3.one * cc.gameObject.transform.worldToLocalMatrix.m00;
			Transform t = GameObject.Find ("/monsterContainer"  +(i + 1)).transform;
			// worldPositionStays false keeps the zeroed local position, so the model sits at its
			// container's origin.
			m.transform.SetParent (t , false);
			_demos.Add (m);

			// One info bar per model, appended in step with _demos.
			ComMainMonsterInfo ci = ViewMgr.addComponentToContainer<ComMainMonsterInfo>(this.transform);
			ci.setMonster(bs[i]);
			_bars.Add (ci.gameObject);
		}
	}

	void Update(){
		if (_checkFoodInterval-- < 1) {
			_checkFoodInterval = 100;
			checkFoodComplete ();
		}
		// A copy of the angles is edited through the frame and written back once after clamping.
		Vector3 ov = this._cameraWrapper.transform.eulerAngles;
		//检查demo是否被触摸，显示UI
		if (this._isRollingDemo) {
			// Previous minus current pointer x, scaled by 1/12 and subtracted from yaw; dragging
			// 24 pixels right gives dif -2 and raises the yaw by 2 degrees.
			float dif = _mousePoint.x - Input.mousePosition.x;
			//触摸旋转
			dif = dif / 12;
			ov.y -= dif;
			_mousePoint = Input.mousePosition;
			// A left release or a right press ends the drag.
			if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonDown(1)) {
				_isRollingDemo = false;
				// Less than 15 pixels between press and release counts as a tap rather than a
				// drag.
				float DownDis = Vector3.Distance(_mouseDownPoint, _mousePoint);
				if(DownDis < 15)
				{
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					//查detail
					bool isHitMonsters = false;
					// Every model whose box is hit plays its relax trigger, so overlapping models
					// can all react.
					for (int i = 0; i < _demos.Count; i++) {
						GameObject go = _demos [i];
						if (go == null) {
							continue;
						}
						if (go.GetComponentInChildren<BoxCollider> () != null) {
							RaycastHit info;
							bool hited = go.GetComponentInChildren<BoxCollider> ().Raycast (ray, out info, 9999);
							if (hited) {
								isHitMonsters = true;
								go.GetComponentInChildren<Animator> ().SetTrigger ("relax");
							}
						}
					}
					//查打开
					if (!isHitMonsters) {
						// Scene objects are tested only when no model was hit, in the order rock,
						// house, tree; the first hit decides even if its unlock or tutorial check
						// then fails. Fuse and farm also need their feature unlocked, while the
						// house needs only the tutorial check.
						RaycastHit info;
						if (_stoneCollider.Raycast (ray, out info, 9999)) {
							//打开合成
							if (canClickCollider (_stoneCollider) && GameUser.inst.isFuseUnlocked ()) {
								ViewMgr.Open<UIMonsterFuse> ();
							}
						}
						else if (_houseCollider.Raycast (ray, out info, 9999)) {
							//打开社交
							if (canClickCollider (_houseCollider)) {
								ViewMgr.Open<UINormalSocial> ();
							}
						}
						else if (_treeCollider.Raycast (ray, out info, 9999)) {
							//打开农场
							if (GameUser.inst.isFarmUnlocked () && canClickCollider (_treeCollider)) {
								ViewMgr.Open<UINormalFarm> ();
							}
						}
					}
				}

			}
			
		} else {
			// While not dragging, a press of either button starts a drag through onContainerDown.
			if (Input.GetMouseButtonDown (0) || Input.GetMouseButtonDown (1)) {
				onContainerDown (this._cameraWrapper);
			}
		}
		//限制视角检查
		//限制视角，防止看到背面
		float tempEy = ov.y;
		if (ov.y > 180) {
			tempEy = ov.y - 360;
		}
		if (tempEy > 20) {
			ov.y = 20;
		} else if (tempEy < -5) {
			ov.y = -5;
		}
		this._cameraWrapper.transform.eulerAngles = ov;
		//update demoBar position
		for (int i = 0; i < _bars.Count; i++) {
			Vector3 wp = _demos[i].GetComponent<GameActorRef>().ui.transform.position;
			Vector3 sp = Camera.main.WorldToScreenPoint(wp);
			Vector3 wp2 = this._uiCam.ScreenToWorldPoint(sp);
			_bars[i].transform.position = wp2;
		}
		//更新文字标头
		{
			// Each label gets the same projection from its collider's position, then a fixed
			// offset along its own local axes.
			Vector3 ptr = _treeCollider.transform.position;
			Vector3 psr = Camera.main.WorldToScreenPoint (ptr);
			Vector3 pws = this._uiCam.ScreenToWorldPoint (psr);
			_treeTxt.transform.position = pws;
			pws.z = 0;
			_treeTxt.transform.Translate (0, 3, 0);


			Vector3 psp = _stoneCollider.transform.position;
			Vector3 pss = Camera.main.WorldToScreenPoint (psp);
			Vector3 pwss = this._uiCam.ScreenToWorldPoint (pss);
			_stoneTxt.transform.position = pwss;
			pwss.z = 0;
			_stoneTxt.transform.Translate (-0.2f, 2.4f,0);


			Vector3 php = _houseCollider.transform.position;
			Vector3 phs = Camera.main.WorldToScreenPoint (php);
			Vector3 phws = this._uiCam.ScreenToWorldPoint (phs);
			_houseTxt.transform.position = phws;
			phws.z = 0;
			_houseTxt.transform.Translate (-1.2f, 4.2f, 0);
		}
	}

	/// <summary>
	/// Starts a drag only when the pointer is not over UI; both points are set to the press, so the
	/// first frame turns by zero and the tap distance starts at zero.
	/// </summary>
	void onContainerDown(GameObject go){
		if (!GameCamera.IsPointerOverUIObject ()) {
			_isRollingDemo = true;
			_mousePoint = Input.mousePosition;
			_mouseDownPoint = Input.mousePosition;
		}
	}

	/// <summary>
	/// Defaults to clickable; only while a tutorial model exists and is on is the collider's
	/// tutorial name (empty if it has none) passed to the tutorial for a decision.
	/// </summary>
	private bool canClickCollider(Collider target)
	{
		string name = string.Empty;
		ComTutorialName naComp = target.GetComponent<ComTutorialName>();
		if (naComp != null)
		{
			name = naComp.uName;
		}
		bool canClick = true;
		ModelTutorial model = GameUser.inst.modelTutorial;
		if (model != null && model.isOn)
		{
			canClick = model.canClick(name);
		}
		return canClick;
	}

	void OnGUI(){
	}

}
