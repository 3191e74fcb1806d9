/*
 * Walks the player from the main menu into mission 1-1 of chapter 1 with a prepared team, once
 * Step_shop is done. Most steps force one named button, show an arrow on it and advance when
 * EVENT_UI_UI_BUTTON_CLICKED arrives for it. The order is the mission menu, its background, the
 * PVE entry, chapter 1, the mission, two monster cards each with its use button, the leader slot
 * and the battle button. When the battle is prepared the script releases the button lock, unpauses
 * the battle and drops, and saves the step. Any of five result-screen buttons then ends the
 * script.
 */
using System.Xml.Serialization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Tutorial4BattleAgain : TutorialScript
{
    public Tutorial4BattleAgain()
        : base(TutorialStep.Step_battle2, false)
    {

    }
    protected override void loadScript()
    {
        string prefix = "battleagain";
        addStepAction(prefix + 1, true);
        // Two triggers are registered, and TutorialStep.isMatchTrigger accepts a step when any one
        // matches. So either the event dispatched at the end of Tutorial3Shop or a later main
        // scene pop-up can start this, provided both conditions hold.
        triggerGameEventId(EventEx.EVENT_TUTORIAL_1x1_BATTLE_2);
        triggerGameEvent(EventEx.EVENT_UI_POP_DONE, typeof(UIMainScene).FullName);
        condition(isStepDone(TutorialStep.Step_shop));
        condition(isNotRunning());

        executor(setScriptRunning(true), 0);
        executor(npcSay("npc_quest", "TUTORIAL_14_1", false), 500);
        executor(forceButton(string.Format("_main_menu_mission_"), true, true), 0);

        addStepAction(prefix + 1.1f, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED,string.Format("_main_menu_mission_"));
        executor(npcHide(), 0);

        executor(clearArrow(), 0);
        executor(forceButton(FORCE_NAN, true), 0);
        executor(setBGClickable(false), 0);
        executor(setBGClickable(true), 1000);
        executor(npcSay("npc_quest", "TUTORIAL_14_2", true), 1000);

        addStepAction(prefix + 1.2f, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(clearArrow(), 0);
        executor(npcHide(), 0);
        executor(forceButton(string.Format("_main_menu_mission_bg"), true), 0);
        executor(showArrow(string.Format("_main_menu_mission_")), 0);


        addStepAction(prefix + 1.3f, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, string.Format("_main_menu_mission_bg"));
        executor(forceButton(string.Format("_main_menu_pve_"), true), 0);
        executor(showArrow(string.Format("_main_menu_pve_")), 0);
        executor(npcHide(), 0);

        addStepAction(prefix + 3, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, string.Format("_main_menu_pve_"));
        // string.Format with 1 gives "_world_chapter_1". The same text is forced, arrowed and
        // matched by the next step's trigger.
        executor(forceButton(string.Format("_world_chapter_{0}", 1), true), 0);
        executor(showArrow(string.Format("_world_chapter_{0}", 1)), 0);

        addStepAction(prefix + 4, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, string.Format("_world_chapter_{0}", 1));
        executor(forceButton("_mission_battle_1-1", true), 0);
        executor(showArrow("_mission_battle_1-1"), 0);


        addStepAction(prefix + 5, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, "_mission_battle_1-1");
        executor(forceButton(string.Format("__m_t_y_p_i_d__{0}", TutorialStep.Monster_shop_1), true), 0);
        executor(showArrow(string.Format("__m_t_y_p_i_d__{0}", TutorialStep.Monster_shop_1)), 0);

        addStepAction(prefix + 6, false);
        condition(matchLastStep());
        // This trigger has no parameter, so TutorialTrigger.isMatch accepts a click on any button.
        // What it waits for is narrowed only by the monster button forced in step 5.
        triggerGameEventId(EventEx.EVENT_UI_UI_BUTTON_CLICKED);
        executor(forceButton("_ui_monster_card_use_", true, true), 0);

        addStepAction(prefix + 6.5f, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, "_ui_monster_card_use_");
        executor(forceButton(string.Format("__m_t_y_p_i_d__{0}", TutorialStep.Monster_shop_2), true), 0);
        executor(showArrow(string.Format("__m_t_y_p_i_d__{0}", TutorialStep.Monster_shop_2)), 0);


        addStepAction(prefix + 7, false);
        condition(matchLastStep());
        // This is the same parameterless click trigger as step 6, now after the Monster_shop_2
        // card is forced.
        triggerGameEventId(EventEx.EVENT_UI_UI_BUTTON_CLICKED);
        executor(forceButton("_ui_monster_card_use_", true, true), 0);

        addStepAction(prefix + 7.1f, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, "_ui_monster_card_use_");
        executor(forceButton(FORCE_NAN, true), 0);
        executor(clearArrow(), 0);
        executor(npcSay("npc_quest", "TUTORIAL_16_1", true), 0);

        addStepAction(prefix + 7.2f, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(forceButton("_prebattle_leader_", true), 0);
        executor(showArrow(string.Format("_prebattle_leader_"), 1), 0);
        executor(npcHide(), 0);

        addStepAction(prefix + 7.3f, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, "_prebattle_leader_");
        executor(forceButton(string.Format("__m_t_y_p_i_d__{0}", TutorialStep.Monster_main), true), 0);
        executor(showArrow(string.Format("__m_t_y_p_i_d__{0}", TutorialStep.Monster_main)), 0);
        

        addStepAction(prefix + 7.5f, false);
        condition(matchLastStep());
        // Another parameterless click: the Monster_main card is the one forced in step 7.3, but
        // any button click moves on to the battle button.
        triggerGameEventId(EventEx.EVENT_UI_UI_BUTTON_CLICKED);
        executor(forceButton("_prebattle_battle_", true), 0);
        executor(showArrow(string.Format("_prebattle_battle_"), 1), 0);

        addStepAction(prefix + 8, false);
        condition(matchLastStep());
        // The wait moves from UI clicks to the battle itself. This fires on the same
        // battle-prepared event with UINormalBlockBottom that both battle scripts start from.
        triggerGameEvent(EventEx.EVENT_BATTLE_AFTER_PREPARED, typeof(UINormalBlockBottom).FullName);
        executor(forceButton(), 0);
        executor(pauseBattle(false), 0);
        executor(pauseDropBlock(false), 0);
        // saveStep runs as soon as the battle is prepared, before any result.
        executor(saveStep(), 0);
        executor(clearArrow(), 0);
        addStepAction(prefix + 9, false);
        condition(matchLastStep());
        // Only an arrow is shown on the result screen. No button is forced here.
        triggerGameEvent(EventEx.EVENT_UI_POP_DONE, typeof(UIBattleResultRewardPVE).FullName);

        executor(showArrow(string.Format("_battleResult_next")), 0);

        addStepAction(prefix + 10, false);
        condition(matchLastStep());
        // With five triggers, a click on the again, monster, next, home or world button each
        // finishes the script and clears the running flag.
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, "_battleResult_again");
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, "_battleResult_monster");
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, "_battleResult_next");
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, "_battleResult_home");
        triggerGameEvent(EventEx.EVENT_UI_UI_BUTTON_CLICKED, "_battleResult_world");
        executor(clearArrow(), 0);
        executor(setScriptRunning(false), 0);
    }

}
