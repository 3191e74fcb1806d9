/*
 * Base class for a tutorial script, which builds a chain of tutorial steps and offers helpers that
 * turn game queries and actions into delegates run later. The constructor stores the step number
 * and mini flag, and calls the virtual loadScript only when that step is not yet done. An override
 * calls addStepAction for each step and then attaches conditions, executors and triggers to
 * currentStep. Condition helpers return Func<bool> closures that read GameUser, GameData, GameCore
 * or ViewMgr when evaluated, and action helpers return Action closures that change that state when
 * run. The static methods stash and restore tutorial monsters and set up a test battle.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using VALRARIX;


public class TutorialScript
{

	/// <summary>
	/// Base id of the three test monsters: testBattle creates ids 100000 to 100002, and
	/// endTestBattle deletes the same range.
	/// </summary>
	private const int ID_TEST_MONSTER = 100000;
	protected const string FORCE_NAN = "nan";

	protected int step;
	protected TutorialStep currentStep;
	protected TutorialStep preStep;

	/// <summary>
	/// The constructor, isPushed and saveStep pass this flag together with step.
	/// </summary>
	protected bool isMini;

	/// <summary>
	/// loadScript runs inside this base constructor, so an override executes before the subclass
	/// constructor body and sees only field initializer values. When the step is already done, no
	/// steps are added.
	/// </summary>
	public TutorialScript(int step, bool isMini = false)
	{
		this.step = step;
		this.isMini = isMini;
		if (GameUser.inst.modelTutorial.isStepDone(step, isMini) == false)
		{
			this.loadScript();
		}
	}

	//相当于Lua的_update函数
	public virtual bool isPushed()
	{
		// Re-read on each call, so this turns false once the model reports the step done.
		return GameUser.inst.modelTutorial.isStepDone(step, isMini) == false;
	}

	//子类重新
	protected virtual void loadScript()
	{

	}
	//相当于 local step = tutorialStep.addStep(ID.???) 取得每一步的造型,然后添加前置条件和执行过程
	protected TutorialStep addStepAction(string id, bool resetPrevious = false)
	{
		// preStep keeps the step added before this one so that matchLastStep can refer to it.
		// resetPrevious clears it and is also passed on to the model's addStep.
		if (resetPrevious == true)
		{
			preStep = null;
		}
		else
		{
			preStep = currentStep;
		}

		currentStep = GameUser.inst.modelTutorial.addStep(this, id, resetPrevious);
		return currentStep;

	}

	protected void end()
	{
		// After this, the condition, executor and trigger helpers have no step to attach to, so
		// call them only between addStepAction and end.
		currentStep = null;
	}

	//定义这一步的执行过程
	protected void executor(Action executor, int delayMs = 0)
	{
		// Zero adds the action directly, and any other value wraps it with delay. For example,
		// 1500 becomes a 1.5 second delayCall.
		if (delayMs == 0)
		{
			currentStep.addExecutor(executor);
		}
		else
		{
			currentStep.addExecutor(delay(executor, delayMs));
		}
	}

	//相当于Delay的功能
	protected Action delay(Action callback, int delayMS)
	{
		Action returnFunc = () =>
		{
			// The timer starts when the returned action runs, not when delay is called.
			// Milliseconds are divided by 1000f to give seconds.
			RpcProxyDelegator.getInst().delayCall(((float)delayMS) / 1000f, callback);
		};
		return returnFunc;

	}

	//准备结束(点击步骤中最后一步后执行)
	protected void triggerByStepDone()
	{
		// dispatchStepDone sends this same event id, so a step triggering on it pairs with an
		// executor that dispatches it.
		triggerGameEventId(10000);
	}

	//按钮点击后出发
	protected void triggerGameEventId(int id)
	{
		currentStep.addTrigger(id);
	}

	protected void triggerGameEvent(int id, string param)
	{
		currentStep.addTrigger(id, param);
	}

	public void condition(System.Func<bool> condition)
	{
		currentStep.addCondition(condition);
	}

	public System.Func<bool> hasNoPopUp()
	{
		System.Func<bool> returnFunc = () =>
		{
			return !ViewMgr.contain<IForward>();
		};
		return returnFunc;
	}

	public System.Func<bool> hasUI<T>() where T : ViewBase
	{
		System.Func<bool> returnFunc = () =>
		{
			ViewBase ui = ViewMgr.Get<T>();
			// Needs the view registered, its GameObject present and active in the hierarchy. An
			// inactive view counts as absent.
			return ui != null && ui.gameObject != null && ui.gameObject.activeInHierarchy == true;
		};
		return returnFunc;
	}

	public System.Func<bool> matchLastStep()
	{
		// The previous step id is read now, at build time, so preStep must already be set. Call
		// this after an addStepAction without resetPrevious that followed another step. Later
		// changes to preStep do not affect the closure.
		string lastId = preStep.id;
		System.Func<bool> returnFunc = () =>
		{
			return GameUser.inst.modelTutorial.currentStepId == lastId;
		};
		return returnFunc;
	}

	public System.Func<bool> matchLastStepIds(params string[] values)
	{
		System.Func<bool> returnFunc = () =>
		{
			var stepId = GameUser.inst.modelTutorial.currentStepId;

			// Matches any of the given ids. With no ids the condition is always false.
			for (int i = 0; i < values.Length; i++)
			{
				if (stepId == values[i])
				{
					return true;
				}
			}
			return false;
		};
		return returnFunc;
	}

	//到达第几步
	public System.Func<bool> isStepDone(int step, bool isMini = false)
	{
		// Reads the model each time the condition is checked, whereas the constructor checks only
		// once.
		System.Func<bool> returnFunc = () =>
		{
			return GameUser.inst.modelTutorial.isStepDone(step, isMini);
		};
		return returnFunc;
	}
	//取反序
	protected System.Func<bool> not(System.Func<bool> func)
	{
		System.Func<bool> returnFunc = () =>
		{
			return !func();
		};
		return returnFunc;
	}

	//判断是否在运行中
	protected System.Func<bool> isNotRunning()
	{
		System.Func<bool> returnFunc = () =>
		{
			return !GameUser.modelStaticField.isTutorialRunning;
		};
		return returnFunc;
	}

	//判断是否在关卡
	protected System.Func<bool> isInPveMission(int map, int mission, int state = -999)
	{
		System.Func<bool> returnFunc = () =>
		{
			GameBattleStatus gameBattleStatus = GameData.getInst().battleStatus;
			// -999 skips the mission state check. isInPveMission(1, 2) only needs map 1 mission 2
			// in the battle status. isInPveMission(1, 2, 3) also needs getMissionState(1, 2, 1) to
			// equal 3. A missing battle status or mission gives false.
			return gameBattleStatus != null
				&& gameBattleStatus.missionBean != null
				&& gameBattleStatus.missionBean.mapID == map
				&& gameBattleStatus.missionBean.id == mission
				&& (state == -999 || GameUser.inst.modelCampaign.getMissionState(map, mission, 1) == state);
		};
		return returnFunc;
	}

	//判断精灵值是否已解锁
	protected System.Func<bool> cantriggerSpiritReward(int id)
	{
		System.Func<bool> returnFunc = () =>
		{
			BeanSpirit spirit = GameUser.inst.modelSpirit.getBeanSpirit(id);
			return (spirit.isUnlocked);
		};
		return returnFunc;
	}

	//判断是否已解锁美图台游戏
	protected System.Func<bool> cantriggerFuse()
	{
		System.Func<bool> returnFunc = () =>
		{
			return GameUser.inst.isFuseUnlocked();
		};
		return returnFunc;
	}

	//判断是否已获得邮件
	protected System.Func<bool> cantriggerMail()
	{
		System.Func<bool> returnFunc = () =>
		{
			return GameUser.inst.modelMailBox.getMailsCount() > 0;
		};
		return returnFunc;
	}

	//判断是否已经解锁农场
	protected System.Func<bool> cantriggerFarm()
	{
		System.Func<bool> returnFunc = () =>
		{
			return GameUser.inst.isFarmUnlocked();
		};
		return returnFunc;
	}

	//判断是否已经解锁任务
	protected System.Func<bool> cantriggerQuest()
	{
		System.Func<bool> returnFunc = () =>
		{
			return GameUser.inst.isQuestUnlocked();
		};
		return returnFunc;
	}

	//判断是否已经解锁副本
	protected System.Func<bool> cantriggerDungeon()
	{
		System.Func<bool> returnFunc = () =>
		{
			return GameUser.inst.isDungeonUnlocked();
		};
		return returnFunc;
	}

	//判断是否已经解锁pvp
	protected System.Func<bool> cantriggerPvp()
	{
		System.Func<bool> returnFunc = () =>
		{
			return GameUser.inst.isPvpUnlocked();
		};
		return returnFunc;
	}

	//判断是否已经解锁荣誉值
	protected System.Func<bool> cantriggerHonor()
	{
		System.Func<bool> returnFunc = () =>
		{
			// True once property 18 reaches a count of 30.
			return GameUser.inst.property.getCount(18) >= 30;
		};
		return returnFunc;
	}

	//判断是否已经解锁梦境之塔
	protected System.Func<bool> cantriggerTower()
	{
		System.Func<bool> returnFunc = () =>
		{
			return GameUser.inst.isTowerUnlocked();
		};
		return returnFunc;
	}

	//判断是否已经解锁精灵队
	protected System.Func<bool> cantriggerSpiritTeam()
	{
		System.Func<bool> returnFunc = () =>
		{
			BeanSpirit spirit = GameUser.inst.modelSpirit.getBeanSpirit(872);
			// A missing spirit 872 or a locked one gives false.
			if (spirit != null && spirit.isUnlocked == true)
			{
				return true;
			}
			return false;
		};
		return returnFunc;
	}

	//判断是否已经装备精灵
	protected System.Func<bool> cantriggerSpiritBattleIntro()
	{
		System.Func<bool> returnFunc = () =>
		{
			return GameData.getInst().battleStatus.currentTeam.spiritId != 0;
		};
		return returnFunc;
	}

	//判断精灵值是否已经使用
	protected System.Func<bool> cantriggerSpiritBattleUse()
	{
		System.Func<bool> returnFunc = () =>
		{
			// The comparison is strictly greater than 1, so a value of exactly 1 does not count.
			return GameCore.inst.roleSpirit.currentSpiritValue > 1;
		};
		return returnFunc;
	}

	protected System.Action dispatchStepDone()
	{
		System.Action returnFunc = () =>
		{
			// Sends event 10000 with no parameter, the id that triggerByStepDone waits for.
			GameUser.inst.modelTutorial.onEvent(10000, null);
		};
		return returnFunc;
	}

	//派发事件
	protected System.Action dispatchEvent(int id, string param = null)
	{
		System.Action returnFunc = () =>
		{
			GameUser.inst.modelTutorial.onEvent(id, param);
		};
		return returnFunc;
	}

	//运行中
	protected System.Action setScriptRunning(bool running)
	{
		System.Action returnFunc = () =>
		{
			// Writes the shared flag that isNotRunning reads.
			GameUser.modelStaticField.isTutorialRunning = running;
		};
		return returnFunc;
	}

	//设置自动攻击
	protected System.Action setAutoAttack(bool isAuto)
	{
		System.Action returnFunc = () =>
		{
			UINormalBlockBottom.inst.setAutoAttack(isAuto);
		};
		return returnFunc;
	}

	public System.Action setAutoAttackBlockCount(int count)
	{
		System.Action returnFunc = () =>
		{
			UINormalBlockBottom.inst.setAutoAttackBlockCount(count);
		};
		return returnFunc;
	}

	//查找Key匹配的怪物id
	protected void checkMonsterTypeId(ref string key)
	{
		// Only keys starting with Name_monster_list change, and the rest of the key must parse as
		// an integer type id (Int32.Parse throws otherwise). The key becomes Name_monster_list_id
		// plus the id of the first owned monster of that type in allMap's enumeration order. With
		// no match the key is left as is. E.g. the prefix plus "3635", with monster 57 of type
		// 3635, becomes "_monster_list_id_57".
		if (key != null && key.IndexOf(ComTutorialName.Name_monster_list) == 0)
		{
			int typeId = Int32.Parse(key.Substring(ComTutorialName.Name_monster_list.Length));
			ModelMonster monsters = GameUser.inst.modelMonster;
			foreach (var mon in monsters.allMap.Values)
			{
				if (mon.typeId == typeId)
				{
					key = ComTutorialName.Name_monster_list_id + mon.id;
					break;
				}
			}
		}
	}

	//强制指向游戏物体
	protected System.Action forceButton(string key = null, bool reset = true, bool showDefaultArrow = false)
	{
		System.Action returnFunc = () =>
		{
			// key is the captured parameter, so the first run rewrites it for later runs too. The
			// arrow below also uses the resolved key.
			checkMonsterTypeId(ref key);
			GameUser.inst.modelTutorial.forceButtion(key, reset);
			if (showDefaultArrow == true)
			{
				showArrow(key).Invoke();
			}
		};
		return returnFunc;
	}

	protected System.Action forceMiniJewelButton()
	{
		System.Action returnFunc = () =>
		{
			//强对方在怪物列表上点击培养
			var monsterKey = ViewMgr.Get<UINormalMonsterList>().getMosterToEquip();
			// forceButton with its defaults resets and shows no arrow, so a separate showArrow
			// call adds the arrow on the same key.
			this.forceButton(ComTutorialName.Name_monster_list_id + monsterKey).Invoke();
			this.showArrow(ComTutorialName.Name_monster_list_id + monsterKey).Invoke();

		};
		return returnFunc;
	}

	protected int getMiniJewelMonster()
	{
		List<int> monList = new List<int>();
		ModelMonster monsters = GameUser.inst.modelMonster;
		foreach (var monBean in monsters.allMap.Values)
		{
			// Collects matching type ids, then picks by fixed priority 3635, then 3034, then 3032,
			// whatever order allMap yields. Returns -1 when none is owned. The result is a type
			// id, not a monster id.
			if (monBean.typeId == 3635
				|| monBean.typeId == 3034
				|| monBean.typeId == 3032)
			{
				monList.Add(monBean.typeId);
			}
		}
		if (monList.Contains(3635))
		{
			return 3635;
		}
		if (monList.Contains(3034))
		{
			return 3034;
		}
		if (monList.Contains(3032))
		{
			return 3032;
		}
		return -1;
	}

	//显示提示
	protected System.Action showArrow(string key, int position = 1, int yoff = 0)
	{
		System.Action returnFunc = () =>
		{
			// key is captured here too, so the first run rewrites it for later runs.
			checkMonsterTypeId(ref key);
			GameUser.inst.modelTutorial.showArrow(key, position, yoff);
		};
		return returnFunc;
	}

	//清除提示
	protected System.Action clearArrow()
	{
		System.Action returnFunc = () =>
		{
			GameUser.inst.modelTutorial.clearArrow();
		};
		return returnFunc;
	}

	//队长发言
	protected System.Action leaderSay(string text, bool showContinue = false,int yoff=0)
	{
		System.Action returnFunc = () =>
		{
			int avatarIconId = 0;
			try
			{
				// Any exception while reading the current team's leader, such as a missing battle
				// status, falls back to icon id 3629.
				BeanMonster leader = GameUser.inst.modelMonster.getMonster(GameData.getInst().battleStatus.currentTeam.leaderId);
				avatarIconId = leader.configMonster.id;
			}
			catch (Exception)
			{
				avatarIconId = 3629;
			}
			string avatar = IconMgr.getIconNameByID(avatarIconId);

			// Passes the leader icon id with useTypeIcon true, and with hideNpcHead and fromRight
			// false.
			GameUser.inst.modelTutorial.npcSay(text, yoff, avatar, showContinue, avatarIconId, true, false, false);
		};
		return returnFunc;
	}

	//NPC发言
	protected System.Action npcSay(string npcImage,
						  string text,
						  bool showContinue = false,
						  int yoff = 0,
						  int typeId = 0,
						  bool useTypeIcon = false,
						  bool hideNpcHead = false,
						  bool fromRight = false)
	{
		System.Action returnFunc = () =>
		{
			// The model takes text and yoff first, so the arguments are reordered here.
			GameUser.inst.modelTutorial.npcSay(text,yoff, npcImage, showContinue, typeId, useTypeIcon, hideNpcHead, fromRight);
		};
		return returnFunc;
	}

	//高亮浮起
	protected System.Action highLight(string key)
	{
		System.Action returnFunc = () =>
		{
			// The key must have been registered through ComTutorialName.setName with addToMap
			// while the tutorial was on, since getTarget only reads that map.
			GameObject target = ComTutorialName.getTarget(key);
			ViewMgr.showBlock(target.transform);
		};
		return returnFunc;
	}

	//取消高亮
	protected System.Action removeHighLight()
	{
		System.Action returnFunc = () =>
		{
			ViewMgr.hideBlock();
		};
		return returnFunc;
	}

	//隐藏NPC,枷锁提示
	protected System.Action npcHide()
	{
		System.Action returnFunc = () =>
		{
			GameUser.inst.modelTutorial.npcHide();
		};
		return returnFunc;
	}

	//捕获背景屏幕点击
	protected System.Action setBGClickable(bool enable)
	{
		System.Action returnFunc = () =>
		{
			GameUser.inst.modelTutorial.setBgClick(enable);
		};
		return returnFunc;
	}

	//暂停战局
	protected System.Action pauseBattle(bool pause)
	{
		System.Action returnFunc = () =>
		{
			GameCore.inst.tutorialPause = pause;
		};
		return returnFunc;
	}

	//暂停战报统计的报数
	protected System.Action pauseEndBattle(bool pause)
	{
		System.Action returnFunc = () =>
		{
			GameCore.inst.pauseEndBattleUI = pause;
		};
		return returnFunc;
	}

	//暂停掉落的自动更新
	protected System.Action pauseDropBlock(bool pause)
	{
		System.Action returnFunc = () =>
		{
			// Sets the flag on the view instance from ViewMgr, whereas setAutoAttack goes through
			// UINormalBlockBottom.inst.
			var ui = ViewMgr.Get<UINormalBlockBottom>();
			ui.tutorialPauseDrop = pause;
		};
		return returnFunc;
	}

	//给主角增加或删除必杀
	protected System.Action addSuperSkill(int monsterTypeId, bool add)
	{
		System.Action returnFunc = () =>
		{
			// Reads configMonsterMap by indexer, so an unknown type id throws. The monster's
			// specialAttack is what gets added or removed.
			var configMonster = GamePropertyPool.inst.beanData.configMonsterMap[monsterTypeId];
			if (add == true)
			{
				GameUser.inst.modelTutorial.addSuperSkill(configMonster.specialAttack);
			}
			else
			{
				GameUser.inst.modelTutorial.removeSuperSkill(configMonster.specialAttack);
			}

		};
		return returnFunc;
	}

	//掉落指定宝石
	protected System.Action dropBlock(int id, bool isSpecial, int count)
	{
		System.Action returnFunc = () =>
		{
			var ui = ViewMgr.Get<UINormalBlockBottom>();
			// Calls tryAddBlock count times, so zero or a negative count adds nothing.
			for (int i = 0; i < count; i++)
			{
				ui.tryAddBlock(id, isSpecial);
			}
		};
		return returnFunc;
	}

	//强制设置规则(为避免用户操作错误)
	protected System.Action setTutorialMask(uint mask)
	{
		System.Action returnFunc = () =>
		{
			GameUser.inst.modelTutorial.setMask(mask);
		};
		return returnFunc;
	}

	//强制清除规则()
	protected System.Action clearTutorialMask(uint mask)
	{
		System.Action returnFunc = () =>
		{
			GameUser.inst.modelTutorial.clearMask(mask);
		};
		return returnFunc;
	}

	//跳转到Scene
	protected System.Action changeScene(string name)
	{
		System.Action returnFunc = () =>
		{
			Helper.changeScene(name);
		};
		return returnFunc;
	}

	//保存文件
	protected System.Action saveStep()
	{
		System.Action returnFunc = () =>
		{
			GameUser.inst.modelTutorial.saveStep(step,isMini);
		};
		return returnFunc;
	}

	//显示指定的UI
	protected System.Action openUI<T>() where T : ViewBase
	{
		System.Action returnFunc = () =>
		{

			ViewMgr.Open<T>();

		};
		return returnFunc;
	}

	//设置商店个tab
	public System.Action setShopIndex(int index)
	{
		System.Action returnFunc = () =>
		{
			// Writes the static UINormalShop.defaultTabIndex, not a field of an open shop
			// instance.
			UINormalShop.defaultTabIndex = index;
		};
		return returnFunc;
	}

	//商店是否容许点击
	public System.Action showShop(bool enableUp, int off = 0)
	{
		System.Action returnFunc = () =>
		{
			UINormalShop shop = ViewMgr.Get<UINormalShop>();
			shop.showNPC(enableUp, off);
		};
		return returnFunc;
	}

	//强制执行怪物培养
	public System.Action forceMonsterFeed()
	{
		System.Action returnFunc = () =>
		{
			UINormalMonsterList list = ViewMgr.Get<UINormalMonsterList>();
			// Forces the button of the monster chosen by the list's getMosterToFeed, with reset
			// and the default arrow.
			this.forceButton(ComTutorialName.Name_monster_list_id + list.getMosterToFeed(), true, true).Invoke();
		};
		return returnFunc;
	}

	public System.Action removeTeamSpirit()
	{
		System.Action returnFunc = () =>
		{
			GameData.getInst().battleStatus.currentTeam.team.spiritId = 0;
		};
		return returnFunc;
	}

	public System.Action setMonsterInvincible(int typeId, GameMonster.TEAM team)
	{
		System.Action returnFunc = () =>
		{
			//LockedFloat
			var buff = new GameBuff();
			// The buff lasts half of float.MaxValue. removeMonsterInvincible removes it by buff
			// type INVINCIBLE rather than by instance.
			buff.buffDuration = float.MaxValue / 2;
			buff.buffType = BuffItem.BUFF_TYPE.INVINCIBLE;
			GameMonster monster = GameCore.inst.getGameMonster(typeId, team);
			List<GameBuff> buffList = new List<GameBuff>();
			buffList.Add(buff);
			monster.addBuff(buffList);
		};
		return returnFunc;
	}


	public System.Action removeMonsterInvincible(int typeId, GameMonster.TEAM team)
	{
		System.Action returnFunc = () =>
		{
			//LockedFloat
			GameMonster monster = GameCore.inst.getGameMonster(typeId, team);
			monster.buffController.removeBuffByType(BuffItem.BUFF_TYPE.INVINCIBLE);
		};
		return returnFunc;
	}


	public System.Action setMonsterExpandSize(int typeId, GameMonster.TEAM team, float size = 1f)
	{
		System.Action returnFunc = () =>
		{
			GameMonster monster = GameCore.inst.getGameMonster(typeId, team);
			monster.monsterSizeExpand = size;
		};
		return returnFunc;
	}

	/// <summary>
	/// 让森林神兽产生一大波NB
	/// </summary>
	public System.Action makeBossNB()
	{
		System.Action returnFunc = () =>
		{
			// Acts on the type 3333 monster on the MONSTER team. It resets blockAI.blockCount,
			// replaces all skills with special skill 0, and adds an ATTACK_INC buff lasting half
			// of float.MaxValue with three impacts of 100000.
			var boss = GameCore.inst.getGameMonster(3333, GameMonster.TEAM.MONSTER);
			GameCore.inst.blockAI.blockCount = 0;

			boss.skillList.Clear();
			boss.addSpecialSkill(0);

			var buff = new GameBuff();
			buff.buffDuration = float.MaxValue / 2;
			buff.buffType = BuffItem.BUFF_TYPE.ATTACK_INC;
			buff.buffImpactList = new List<float>();
			//Buff(One)
			buff.buffImpactList.Add(100000);

			//Buff(Two)
			buff.buffImpactList.Add(100000);

			//Buff(Three)
			buff.buffImpactList.Add(100000);

			boss.addBuff(new List<GameBuff>() { buff });

		};
		return returnFunc;
	}


	#region 教学用静态方法



	public static void checkTutorialMonster()
	{
		var monsters = GameUser.inst.modelMonster;
		var tutorialModel = GameUser.inst.modelTutorial;
		//清除掉原队伍
		BeanBattleTeam team = GameUser.inst.modelMonster.getTeam(1);
		// Removes every id of team 1 walking from the end, then clears the leader below.
		for (int i = team.team.monsterIdList.Count - 1; i >= 0; i--)
		{
			team.team.removeMonster(team.team.monsterIdList[i]);
		}
		team.team.leaderId = 0;

		var monsterRewardList = GameUser.modelStaticField._monsterList;

		foreach (var beanMonster in monsters.allMap.Values)
		{
			bool protectedBean = false;
			// Protection rules: 3034 and 3032 are protected until step 5 is done, and 3041 until
			// step 6 is done. E.g. with step 5 done and step 6 not, 3034 is unprotected but stays
			// out of the team, while 3041 is stashed and deleted.
			if (tutorialModel.isStepDone(5,false) == false)
			{
				protectedBean = beanMonster != null && (beanMonster.typeId == 3034 || beanMonster.typeId == 3032);
			}
			if (protectedBean == false && tutorialModel.isStepDone(6,false) == false)
			{
				protectedBean = beanMonster != null && beanMonster.typeId == 3041;
			}

			if (protectedBean == true)
			{
				//typeId:3034		首席喜言
				//typeId:3032		副牌兰城
				//typeId:3041		小弟加文
				var reward = new BeanMonsterReward();
				reward.id = beanMonster.id;
				reward.typeId = beanMonster.typeId;
				reward.star = beanMonster.star;
				// Stashes the monster in the static _monsterList so that addTutorialMonster can
				// restore it later with the same id, type and star.
				monsterRewardList.Add(reward);
			}
			// Only 3635 joins the team at once, and 3034 or 3032 join once step 6 is done. A type
			// already in the team, or a full team, blocks adding.
			if (protectedBean == false)
			{
				//可能已经在列表里,要避免重复
				team.team.removeMonster(beanMonster.id);
				//避免隐藏序列中的某些怪物
				if (team.team.monsterTypeIdList.Contains(beanMonster.typeId) == false && team.team.isFull() == false)
				{
					//top1: 3635 		疤痕空龙
					if (beanMonster.typeId == 3635)
					{
						team.team.addMonster(beanMonster.id);
					}
					else if(beanMonster.typeId == 3034 || beanMonster.typeId == 3032)
					{
						if (tutorialModel.isStepDone(6,false) == true)
						{
							team.team.addMonster(beanMonster.id);
						}
					}

				}
			}
		}
		// Deleting after the foreach keeps allMap unchanged while it is being enumerated.
		for (int i = 0; i < monsterRewardList.Count; i++)
		{
			monsters.deleteMonster(monsterRewardList[i].id);
		}

	}

	//增加本地怪物
	public static List<BeanReward> addTutorialMonster(int typeId)
	{
		var monsterRewardList = GameUser.modelStaticField._monsterList;
		var rewardList = new List<BeanReward>();
		rewardList.Add(new BeanReward());
		//临时处理
		for (int i = monsterRewardList.Count - 1; i >= 0; i--)
		{
			// Walks backwards because matches are removed with RemoveAt, and typeId -1 restores
			// every stashed monster. The single BeanReward collects each restored monster, and it
			// is returned even when nothing matched.
			if (typeId == -1 || monsterRewardList[i].typeId == typeId)
			{
				GameUser.inst.modelMonster.addMonster(monsterRewardList[i].typeId, monsterRewardList[i].id, monsterRewardList[i].star);
				rewardList[0].monsterReward.Add(new BeanMonsterReward());
				rewardList[0].monsterReward[rewardList[0].monsterReward.Count - 1].typeId = monsterRewardList[i].typeId;
				rewardList[0].monsterReward[rewardList[0].monsterReward.Count - 1].star = monsterRewardList[i].star;
				rewardList[0].monsterReward[rewardList[0].monsterReward.Count - 1].id = monsterRewardList[i].id;
				monsterRewardList.RemoveAt(i);
			}
		}
		return rewardList;
	}

	//跳过小教程
	public static void trySkipMiniTutorial(int id)
	{
		var tutorialModel = GameUser.inst.modelTutorial;
		if (tutorialModel != null && tutorialModel.isStepDone(id, true) == false)
		{
			// Marks the mini tutorial done only if it is not done yet. With no tutorial model
			// nothing happens.
			tutorialModel.saveStep(id,true);
		}
	}

	public static void testBattle()
	{
		BeanBattleTeam teamBean = new BeanBattleTeam(1, -1);
		var team = new BeanSavedTeam();
		teamBean.team = team;
		int[] monsterSkinIds = new int[] { 3632, 3629, 3631 };
		var rewardList = new List<BeanMonsterReward>();
		for (int i = 0; i < 3; i++)
		{
			BeanMonsterReward reward = new BeanMonsterReward();
			rewardList.Add(reward);
			// Each monster is added by its own addReward call, then the list is cleared so the
			// next call does not add it again. The monster must exist before setLevel(40) can find
			// it.
			reward.id = ID_TEST_MONSTER + i;
			reward.typeId = monsterSkinIds[i];
			reward.star = 3;

			teamBean.team.monsterIdList.Add(reward.id);
			teamBean.team.monsterTypeIdList.Add(reward.typeId);
			GameUser.inst.addReward(null, rewardList, null, ItemPurpose.PVE);
			rewardList.Clear();//只添加一个
							   //创成40级怪物
			GameUser.inst.modelMonster.getMonster(reward.id).setLevel(40);
		}
		// The battle status must exist before setBattle and currentTeam are set on it.
		GameData.getInst().createBattleStatus(-1);
		GameData.getInst().battleStatus.setBattle(1, 1);//1,1对应 教学关卡
		GameData.getInst().battleStatus.currentTeam = teamBean;
	}

	public static void endTestBattle()
	{
		var monsters = GameUser.inst.modelMonster;
		for (int i = 0; i < 3; i++)
		{
			if (monsters.getMonster(ID_TEST_MONSTER + i) != null)
			{
				monsters.deleteMonster(ID_TEST_MONSTER + i);
			}
		}
	}

	#endregion

	//点击显示精灵奖励
	protected System.Action showSpiritRewardPanel(int id)
	{
		System.Action returnFunc = () =>
		{
			string title = LangManager.inst.getText("SPIRIT_UNLOCK_TITLE");
			// The spirit's display name is inserted into the localized description.
			string text = LangManager.inst.getText("SPIRIT_UNLOCK_DESC", IconMgr.getDisplayName(id));
			string tipTxt = LangManager.inst.getText("BTN_OK");
			UIInfoPanel.show(title, text, tipTxt, null, false, null);

		};
		return returnFunc;
	}


}
