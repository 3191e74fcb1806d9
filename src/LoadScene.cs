/*
 * Drives the loading screen between scenes. Start resets state, loads the language and starts the
 * coroutines. loadAll waits for Helper.waitForTrigger, loads the manifest and the scene's bundles
 * through ResManager, and loads language and property data. It then logs in, or sends a player
 * with no local profile to the tutorial, picks the final scene and loads it asynchronously. Update
 * blends bundle progress and scene progress into the bar each frame. A nonzero static errorState
 * stalls the flow behind a dialog whose button either opens the store page or restarts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using VALRARIX;
using System;
using UnityEngine.UI;
using sellaria;
using Logger = sellaria.Logger;

public class LoadScene : MonoBehaviour
{
    /// <summary>
    /// Hint ids cycle through 1..16. Id 1 always tries the passive skill hint first.
    /// </summary>
    private const int HINT_MAX_ID = 16;
    private const int HINT_ID_PASSIVE_SKILL = 1;
    private const int ERROR_UPGRADE = 100;
    private const int ERROR_ACCOUNT = 200;
	private string loadLevelName;

	public Slider progressBar;

	public Image loading;

	public Image background;

	public Text progressTxt;

	public Text introText;
	public Image introImage;

	public GameObject dialog;
    public Text title;
    public Text info;
    public Button buttonConfirm;

	private AsyncOperation async = null;

	private float _currentProgress = 0f;

	/// <summary>
	/// Kept static so the hint sequence carries on across loading screens; -1 means no hint has
	/// been chosen yet.
	/// </summary>
	private static int hintID = -1;
	/// <summary>
	/// Zero means no error. Any other code stops loadScene from starting the async load and holds
	/// loadAll in its errorState wait loop.
	/// </summary>
	public static int errorState = 0;

    private string _nextScene;

    private static LoadScene _inst = null;
    /// <summary>
    /// Stays true until the first loadScene call, so the load-state text and the menu warm-up only
    /// happen on the first load of the process.
    /// </summary>
    private static bool _isFirstLoading = true;
    public static LoadScene inst
    {
        get{return _inst;}
    }

    IdentityHelper _identityHelper;
    void Start() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (dialog != null) {
            // The confirm button is wired only when a dialog is assigned; the dialog starts
            // hidden.
            EventTriggerListener.Get(buttonConfirm.gameObject).onClick = onClickButton;
            dialog.SetActive(false);
        }
        // Other code reaches this instance through LoadScene.inst.
        _inst = this;
        GlobalErrorHandler.inst.init();

        AndroidDialogDelegator.getInst();

        //卸载所有无用的资源
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        //一旦超过限制 就会被Unity自动回收 设置成2000典型的APK大小为500Mb左右
        Caching.maximumAvailableDiskSpace = 2097152000;

		Application.targetFrameRate = 30;
		loadLevelName = GameData.getInst().sceneName; 

        // Keeps the scene originally requested, because tutorial routing can overwrite
        // loadLevelName; loadAll uses it to honour a "testui" request.
        _nextScene = loadLevelName;


		// errorState is static, so a code from an earlier loading screen would otherwise carry
		// over.
		errorState = 0;

		if (progressBar != null) {
			progressBar.value = 0f;

			if (progressTxt != null) {
				// // 进度条表示为数字提示
				progressTxt.text = (progressBar.value * 100f).ToString("F2") + "%";
			}
		}
		// 重置当前进度值
		_currentProgress = 0f;
        LangManager.inst.load(Session.userSettings.language, true);
        // Loaded before the hint so the LangManager lookups in showLoadingHint can resolve.
        if (loadLevelName == "gameRunning") {
            showLoadingHint();
        }

        // With no local profile, the first-login coroutine runs alongside loadAll.
        if (!IdentityHelper.hasProfileInLocal()) {
            StartCoroutine(StartFirstLogIn());
        }

		StartCoroutine(loadAll());
        AudioManager.inst.setMusicMute(!Session.userSettings.musicOn);
        AudioManager.inst.setSfxMute(!Session.userSettings.soundOn);
	}

    void showLoadingHint() {
        // No hint is shown without a battle status, or for an initialised user who has not done
        // tutorial step 6.
        if (GameData.getInst().battleStatus == null) {
            return;
        }
        if (GameUser.inst.isInited() && !GameUser.inst.modelTutorial.isStepDone(6, false)) {
            return;
        }
        if (hintID==-1) {
            //show a random one
			hintID = UnityEngine.Random.Range(1, HINT_MAX_ID+1);
		}
		introText.color = Color.white;

		background.gameObject.SetActive(false);
		introText.gameObject.SetActive(true);
		introImage.gameObject.SetActive(true);
		string iconName = "loadingBg_" + UnityEngine.Random.Range(1, 5);
		IconMgr.setIconInImage(introImage, iconName, false, true);
        int skillId = 0;
        int monsterId = 0;
        // Runs when the hint id is 1, or on a 20% chance otherwise. It collects the tier-3
        // monsters in the current team and picks one whose passive skill fills the hint text.
        if (hintID == HINT_ID_PASSIVE_SKILL || UnityEngine.Random.Range(0f, 1f) < 0.2f) {
            //show passive skill
            List<ConfigMonster> passiveMon = new List<ConfigMonster>();

            for (int i = 0; i < GameData.getInst().battleStatus.currentTeam.monsterTypeIdList.Count; i++) {
                var mid = GameData.getInst().battleStatus.currentTeam.monsterTypeIdList[i];
                // Indexing the dictionary throws if a team monster id has no config entry.
                ConfigMonster mon = GamePropertyPool.inst.beanData.configMonsterMap[mid];
                if (mon.tier == 3) {
                    passiveMon.Add(mon);
                }
            }
            if (passiveMon.Count == 0) {
                // With no tier-3 monster, the hint id moves on and the plain text of that next
                // hint is shown. For example, id 1 becomes 2, so "LOADING_HINT_2" appears.
                hintID++;
            } else {
                ConfigMonster chosenMon = passiveMon[UnityEngine.Random.Range(0, passiveMon.Count)];
                skillId = chosenMon.passiveAttack;
                monsterId = chosenMon.id;
            }
        }
        if (skillId == 0) {
		    introText.text = LangManager.inst.getText("LOADING_HINT_" + hintID);
        } else {
		    introText.text = LangManager.inst.getText("LOADING_HINT_" + hintID,
                                                      LangManager.inst.getText("ITEM_NAME_" + monsterId),
                                                      LangManager.inst.getText("SKILL_DESC_" + skillId));
        }
		// Advances past the shown hint and wraps 16 back to 1 for the next loading screen.
		hintID++;
		if (hintID>HINT_MAX_ID) {
			hintID = 1;
		}
    }


    IEnumerator loadScene() {
        // Cleared here so updateResLoadTxt and preload stop treating later loads as the first.
        _isFirstLoading = false;
        if (errorState == 0) {
            // When an error is set, no async load is started, and the yield below passes without
            // loading a scene.
            async = Application.LoadLevelAsync(loadLevelName);
        }
        yield return async;
    }

    IEnumerator StartFirstLogIn() {
        // Waits while serverMinVersion is below zero; ResManager.loadMainfest assigns it from the
        // server version data.
        while (GameVersion.serverMinVersion < 0) {
            yield return false;
        }
        FirstLoginHelper.helper = new IdentityHelper();
        // Uses Game Center on iOS and Google Plus on every other platform.
        FirstLoginHelper.helper.LogInPlatform(Platform.IOS ? NetworkId.gameCenter : NetworkId.googlePlus, null, false);
        Logger.ReleaseMsg("Start First Time Login");
        yield return true;
    }

   IEnumerator loadAll(){
        while (Helper.waitForTrigger) {
            yield return false;
        }
        yield return false;

        Logger.ReleaseMsg("Start Load Scene");
        // 先加载load level所需的资源 防止一些地方出现异常
        StartCoroutine(ResManager.instance.loadMainfest());
        yield return false;
        StartCoroutine(ResManager.instance.loadBundles(GameConfig.getSceneBundles(GameData.getInst().sceneName)));
        while (!ResManager.instance.isLoadDone) {
            // Shows the upgrade dialog only once. Setting errorState makes the errorState == 0
            // check fail on later frames.
            if (errorState == 0 && GameVersion.needForceUpgrade()) {
                showError(ERROR_UPGRADE);
            }
            yield return false;
        }
        Logger.ReleaseMsg("Load Scene bundle done, start load language");
        LangManager.inst.load(Session.userSettings.language);
        
        yield return false;
        Logger.ReleaseMsg("Load Scene language done, start load propertydata");
        GamePropertyPool.inst.LoadPropertyData();
        yield return false;
        Logger.ReleaseMsg("Load Scene propertydata done, start init biller");
        FacebookMobileNetwork.Initialize();
        PersistentGameObjectSingleton.instance.Init();
        Logger.ReleaseMsg("Load Scene biller done, start init rpc");

        // The profile path runs only when first login was not started and a local profile exists.
        // Otherwise the scene is forced to the tutorial story.
        if (FirstLoginHelper.helper == null && IdentityHelper.hasProfileInLocal()) {
            if (!GameUser.inst.isInited()) {
                initRpc();
            }
            //初始化IAP helper
            while (!GameUser.inst.isInited()) {
                yield return false;
            }
            // Blocks while any error dialog is up; errorState is only cleared by the restart path.
            while (errorState != 0) {
                yield return false;
            }
            Biller.Instance.Initialise();
            Logger.ReleaseMsg("Load Scene rpc done, set biller ready");

            Biller.Instance.setReadyToConsume();
            // 公告功能加载
            MonoBehaviorSingleton<AnnouncementsLoader>.Instance.CheckAndLoadAnnouncements(Session.announcementsMd5, Session.announcementsUrl);
            yield return true;
            // The tutorial state may replace loadLevelName before the scene loads.
            checkTutorial();
            if (loadLevelName == "gameRunning") {
                if (GameData.getInst().battleStatus == null) {
                    GameData.getInst().createTestBattleStatus();
                }
            } else {
                PoolHandle.clear();
            }
        } else {
            loadLevelName = "tutorialStory";
            Logger.ReleaseMsg("No Local profile find, goto tutorial");
        }
        // A "testui" request wins over any tutorial or login routing.
        if (_nextScene=="testui") {
            loadLevelName = _nextScene;
        }
        yield return false;
        preload();
        yield return false;
        Logger.ReleaseMsg("Load Scene start load scene:" + loadLevelName);
        // 读取进度完成-> 切换场景
        StartCoroutine(loadScene());
        Time.timeScale = 1f;
        yield return true;
    }

    void preload() {
        // Warms up the pooled menu UIs only on the process's first load into the main menu.
        if (_isFirstLoading && loadLevelName == "gameMainMenu") {
            //prefabs in main scene load at runtime
            Logger.ReleaseMsg("pre-warming up slow UIs...");
            MonoBehaviorSingleton<GameObjectPool>.Instance.WarmUp("UINormalSocial");
            MonoBehaviorSingleton<GameObjectPool>.Instance.WarmUp("UIMailBox");
            MonoBehaviorSingleton<GameObjectPool>.Instance.WarmUp("UINormalShop");
            MonoBehaviorSingleton<GameObjectPool>.Instance.WarmUp("UINormalQuest");
            MonoBehaviorSingleton<GameObjectPool>.Instance.WarmUp("UINormalFarm");
        }
    }

    void checkTutorial() {
       var modelTutorial = GameUser.inst.modelTutorial;
        // Routing order is as follows. If step 2 is not done, the test battle starts. If step 4 is
        // not done, the test battle ends and a new battle status is created; both go to
        // "gameRunning". If step 5 is not done or step 6 is done, the player goes to the main
        // menu. Any other state keeps the current scene.
        if (modelTutorial.isMainOn) {
            if (!modelTutorial.isStepDone(2, false)) {
                TutorialScript.testBattle();
                loadLevelName = "gameRunning";
            } else if (!modelTutorial.isStepDone(4, false)) {
                TutorialScript.endTestBattle();
                GameData.getInst().createTestBattleStatus();
                loadLevelName = "gameRunning";
            } else if (!modelTutorial.isStepDone(5, false) || modelTutorial.isStepDone(6, false)) {
                loadLevelName = "gameMainMenu";
            }
        }
    }

    void initRpc() {
        _identityHelper = new IdentityHelper();
        // A failed login shows the account error dialog, which in turn stalls loadAll.
        Action<bool> logSuccess = delegate(bool success) {
            if (!success) {
                showError(ERROR_ACCOUNT);
            }
        };
        _identityHelper.LoginAndLoadProfile(logSuccess);
    }

    private void onCurrentUser(RpcSuccessParam response)
    {
        ResponseGetCurrentUser rGetCurrentUser = response.getBean<ResponseGetCurrentUser>();
        // Fills GameUser from the current-user response; isInited on GameUser gates several waits
        // in this class.
        GameUser.inst.init(rGetCurrentUser.user);
    }

	public float progress {
		get {
			return this._currentProgress;
		}
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update() {

		float _resLoadProgress = ResManager.instance.getProgress();
		// AsyncOperation.progress stops at 0.9 until the scene activates, so dividing by 0.9 maps
		// it to 0..1. Bundle loading then takes 90% of the bar and the scene 10%: resources at 0.5
		// with no scene load give 0.45.
		float _sceneLoadProgress = (async == null) ? 0f : Mathf.Min(1f, async.progress / 0.9f);

		// resloader加载的进度比例为占0.9
		_currentProgress = _resLoadProgress * 0.9f + _sceneLoadProgress*0.10f;

		// 更新进度条显示
		if (progressBar != null) {
            // Once the user is initialised, the bar shows the real progress. Before that, it moves
            // 1% of the gap per frame, so from 0 towards 0.5 it reaches 0.005.
            if (GameUser.inst.isInited()) {
                progressBar.value = progress;
			    if (progressTxt != null) {
				    progressTxt.text = (progressBar.value * 100f).ToString("F2") + "%";
			    }
            } else {
		        progressBar.value = Mathf.Lerp(progressBar.value, progress, 0.01f);
			    if (progressTxt != null) {
				    progressTxt.text = (progressBar.value * 100f).ToString("F2") + "%";
			    }
            }
		}

        updateResLoadTxt();
	}

    void updateResLoadTxt() {
        // Only on the first load is the hint image hidden and the text driven by
        // ResManager.loadState. State 3 (done) shows the server text, state 1 (downloading) the
        // download text, and anything else the load text.
        if (_isFirstLoading) {
            introText.gameObject.SetActive(true);
            introImage.gameObject.SetActive(false);
            int ls = ResManager.instance.loadState;
            if (ls == 3) {
                introText.text = LangManager.inst.getText("LOADING_SERVER");
            } else if (ls == 1) {
                introText.text = LangManager.inst.getText("LOADING_DOWNLOAD");
            } else {
                introText.text = LangManager.inst.getText("LOADING_LOAD");
            }
        }
    }

    public void showError(int code, string titleTxt=null, string messageTxt=null) {
        // Set before the dialog appears so the loops in loadAll stall on it straight away.
        errorState = code;
        if (dialog != null) {
            dialog.SetActive(true);
        }

        // The upgrade and account codes replace messageTxt with their own text. A caller's
        // titleTxt still overrides the title at the end.
        if (code == ERROR_UPGRADE) {
            title.text = LangManager.inst.getText("VERSION_UPDATE_TITLE");
            messageTxt = LangManager.inst.getText("VERSION_UPDATE_DESC");
        } else if (code == ERROR_ACCOUNT) {
            String identityCode = ".";

            if (IdentityHelper.currentActiveHelper!=null &&
                IdentityHelper.currentActiveHelper.accountData != null) {
                identityCode = IdentityHelper.currentActiveHelper.accountData.getErrorCode();
            }
            title.text = LangManager.inst.getText("GAME_ERROR_TITLE");
            messageTxt = UIInfoPanel.getErrorIdentity(identityCode);
        } else {
            // For other codes, the default title and description are used only when the caller
            // gives none.
            if (string.IsNullOrEmpty(titleTxt)) {
                title.text = LangManager.inst.getText("GAME_ERROR_TITLE");
            }
            if (string.IsNullOrEmpty(messageTxt)) {
                info.text = LangManager.inst.getText("GAME_ERROR_DESC");
            }
        }
        if (messageTxt != null) {
            info.text = messageTxt;
        }
        if (titleTxt != null) {
            title.text = titleTxt;
        }
    }

    public void onClickButton(GameObject go) {
        // The upgrade code opens the store page; every other code resets and restarts the game.
        if (errorState == ERROR_UPGRADE) {
            Application.OpenURL("market://details?id=com.example.monster");
        } else {
            GlobalErrorHandler.inst.onResetAndRestart();
        }
    }
}
