/*
 * Reports an expedition battle result, always for ConfigExpedition.ID_EXPEDITION, with level,
 * outcome, revives and each monster's hp, without callbacks.
 */
using System.Collections.Generic;
using VALRARIX;

public class RpcCommandEndExpeditionBattle : RpcCommand
{
	private MessageEndExpeditionBattle _message;

	public RpcCommandEndExpeditionBattle(int level, bool isWin, int reviveTime, List<BeanMonsterHp> hps)
	{
		_message				= new MessageEndExpeditionBattle();
		_message.id				= ConfigExpedition.ID_EXPEDITION;
		_message.level			= level;
		_message.win			= isWin;
		_message.reviveTimes	= reviveTime;
		// Each entry is copied into a new BeanMonsterHp, so the message does not share the
		// caller's objects; hps must not be null.
		foreach (var hp in hps)
		{
			BeanMonsterHp newHp = new BeanMonsterHp();
			newHp.hp	= hp.hp;
			newHp.id	= hp.id;
			_message.monsterHps.Add(newHp);
		}
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageEndExpeditionBattle>(this, _message, RpcType.EndExpeditionBattle, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}
