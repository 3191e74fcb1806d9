/*
 * Leads the player through the shop after Step_battle1 is done and the main scene has popped up.
 * The player opens the shop and reads three dialogs. They then click two items, _shop_item_ plus
 * Monster_shopItem_1 and then plus Monster_shopItem_2, each followed by the forced box reward OK
 * button. After more dialogs a forced back button closes the shop. The last step clears the
 * running flag and dispatches EVENT_TUTORIAL_1x1_BATTLE_2, which Tutorial4BattleAgain's first step
 * listens for.
 */
using System.Xml.Serialization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Tutorial3Shop : TutorialScript
{
    public Tutorial3Shop()
        : base(TutorialStep.Step_shop, false)
    {

    }
    protected override void loadScript()
    {
        string prefix = "shop";
        addStepAction(prefix + 1, true);
        triggerGameEvent(EventEx.EVENT_UI_POP_DONE, typeof(UIMainScene).FullName);
        // Both conditions must hold, so this waits until Step_battle1 counts as done and no other
        // script is running.
        condition(isStepDone(TutorialStep.Step_battle1));
        condition(isNotRunning());
        executor(setScriptRunning(true), 0);
        executor(showArrow(string.Format("_main_menu_shop_")), 0);
        executor(forceButton(string.Format("_main_menu_shop_"), true), 0);

        addStepAction(prefix + 2, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_POP_DONE, typeof(UINormalShop).FullName);

        executor(clearArrow(), 0);
        executor(setBGClickable(false), 0);
        executor(showShop(true, -202), 500);
        executor(npcSay(string.Empty, "TUTORIAL_9", true), 600);
        executor(setBGClickable(true), 1000);

        addStepAction(prefix + 3, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcSay(string.Empty, "TUTORIAL_10", true), 0);

        addStepAction(prefix + 4, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcSay(string.Empty, "TUTORIAL_11", true), 0);
        // With Monster_shopItem_1 equal to 4, skillbutton is "_shop_item_4". The same string is
        // forced, arrowed and then matched as the click trigger's parameter.
        string skillbutton = string.Format("_shop_item_{0}", TutorialStep.Monster_shopItem_1);

        addStepAction(prefix + 5, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);
        executor(forceButton(skillbutton, true), 0);
        executor(showArrow(skillbutton), 0);

        // Each item click is followed by three events in order: the click on the forced item,
        // event id 10009, then EVENT_UI_BOXREWARD_OK. That last event's parameter must be the item
        // constant as text, "4" for the first item.
        addStepAction(prefix + 5.5f, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, skillbutton);
        executor(clearArrow(), 0);
        addStepAction(prefix + 5.6f, false);
        condition(matchLastStep());
        triggerGameEventId(10009);
        executor(npcSay("npc_shop", "TUTORIAL_11_1", true), 0);
        
        addStepAction(prefix + 5.7f, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);
        executor(forceButton("ui_boxreward_ok_", true, true), 0);
        addStepAction(prefix + 6, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_BOXREWARD_OK, TutorialStep.Monster_shopItem_1.ToString());
        executor(npcSay(string.Empty, "TUTORIAL_12", true), 0);

        // Monster_shopItem_2 is 3, so powerup is "_shop_item_3".
        string powerup = string.Format("_shop_item_{0}", TutorialStep.Monster_shopItem_2);

        addStepAction(prefix + 7, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);
        executor(showArrow(powerup), 0);
        executor(forceButton(powerup, true), 0);

        addStepAction(prefix + 7.5f, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, powerup);
        executor(clearArrow(), 0);
        addStepAction(prefix + 7.6f, false);
        condition(matchLastStep());
        triggerGameEventId(10009);
        // For the second item the OK button is forced 1000 after event 10009, while the first item
        // forced it at once after a dialog.
        executor(forceButton("ui_boxreward_ok_", true, true), 1000);
        addStepAction(prefix + 8, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_BOXREWARD_OK, TutorialStep.Monster_shopItem_2.ToString());

        executor(forceButton("NaN", true), 0);
        executor(npcSay(string.Empty, "TUTORIAL_13", true), 0);
        addStepAction(prefix + 9, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcSay(string.Empty, "TUTORIAL_14", true), 0);
        addStepAction(prefix + 10, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);
        executor(showArrow("_ui_monster_back", 2), 0);
        executor(forceButton("_ui_monster_back", true), 0);
        // saveStep is registered in step 10, one step before the back button click that ends the
        // script.
        executor(saveStep(), 0);
        addStepAction(prefix + 11, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, "_ui_monster_back");
        executor(showShop(false), 0);
        executor(forceButton("NAN", true), 0);
        executor(clearArrow(), 0);
        executor(setScriptRunning(false), 0);
        // The running flag is cleared at 0 and the event dispatched at 1, so
        // Tutorial4BattleAgain's isNotRunning() condition can hold when this event reaches it.
        executor(dispatchEvent(EventEx.EVENT_TUTORIAL_1x1_BATTLE_2), 1);
    }

}
