/*
 * Sets up the main menu: keeps the screen awake, then on start opens the daily bonus, main scene,
 * starter bundle and tutorial views when their conditions hold, and sends the home events.
 * Session.visitedHome is read twice before being set at the end, so first-visit work runs once per
 * session.
 */
using UnityEngine;

public class GameMainMenu : MonoBehaviour
{
    public static bool starterBundlePopuped = false;

    private void Awake()
    {
        // A value of -1 is Unity's SleepTimeout.NeverSleep, which stops the screen from dimming.
        Screen.sleepTimeout = -1;

        if (!AllPrefabs.isReady())
        {
            // A component disabled in Awake gets no Start call, so no views open until prefabs are
            // ready.
            enabled = false;
        }
    }

    private void Start()
    {
        GameUser gameUser = GameUser.inst;

        if (!GameUser.modelStaticField.hasPopUpDailyBonus && !gameUser.modelTutorial.isMainOn && gameUser.isDailyGiftUnlocked && gameUser.isFirstLogInToday)
        {
            ViewMgr.Open<UIDailyBonus>();
        }

        ViewMgr.Open<UIMainScene>();

        if (GameUser.inst.modelTutorial.isStepDone(6) && !GameUser.modelStaticField.isTutorialRunning
            && GameUser.inst.boughtBundles != null && GameUser.inst.boughtBundles.IndexOf("starter_bundle_01") <= -1
            && UIPopupSpecialPackage.getLeftDay() >= 0
            && BillingHelper.canBuy("starter_bundle_01")
            && !starterBundlePopuped)
        {
            // The flag is static, so the popup shows at most once per app run, even if the menu
            // loads again.
            starterBundlePopuped = true;
            ViewMgr.Open<UIPopupSpecialPackage>();
        }

        GameEventListener.inst.dispatchEvent(GameEventList.StartHasHomeState);

        if (!Session.visitedHome)
        {
            GameEventListener.inst.dispatchEvent(GameEventList.FirstHomeLogin);
        }

        if (gameUser.modelTutorial.isOn) {
            ViewMgr.Open<UITutorial>();
        }

        if (!Session.visitedHome)
        {
            MonoBehaviorSingleton<AnnouncementsLoader>.Instance.ShowAnnouncementsAfterLoaded();
        }

        // This is set last so that both first-visit checks above see the same value.
        Session.visitedHome = true;
    }
}
