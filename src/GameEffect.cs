/*
 * Spawns pooled visual effects anchored to a battle unit or a trap. A throwaway instance is
 * spawned only to read its EffectAdjust settings and then despawned. The real effect is then
 * spawned at the chosen anchor, and with the hand position a second copy serves the right hand.
 */
using UnityEngine;

public class GameEffect
{
	private GameMonster _gameMonster;
	public GameEffect(GameMonster gameMonster)
	{
		_gameMonster 	= gameMonster;
	}

	/// <summary>
	/// EffectAdjust.target chooses a or b, and position chooses a GameActorRef child. Any other
	/// position keeps the root object.
	/// </summary>
	private GameObject createRealEffect(string effectName, GameObject a,GameObject b)
	{
		GameObject temp = PoolHandle.inst.createGameObject(effectName);
		EffectAdjust adjuster =temp.GetComponent<EffectAdjust>();
		
		GameObject target = null;
		GameObject handTarget = null;
		if (adjuster.target == EffectAdjust.TARGET_TYPE.A)
		{
			target = a;
		}
		else if (adjuster.target == EffectAdjust.TARGET_TYPE.B)
		{
			target = b;
		}
		if (adjuster.position == EffectAdjust.POSITION.center)
		{
			target = target.GetComponent<GameActorRef>().center;
		}
		else if (adjuster.position == EffectAdjust.POSITION.shootpoint)
		{
			target = target.GetComponent<GameActorRef>().shootPoint;
		}
		else if (adjuster.position == EffectAdjust.POSITION.ui)
		{
			target = target.GetComponent<GameActorRef>().ui;
		}
		else if(adjuster.position == EffectAdjust.POSITION.hand){
			GameObject temppp = target;
			target = temppp.GetComponent<GameActorRef>().leftHand;
			handTarget = temppp.GetComponent<GameActorRef>().rightHand;
		}

		PoolHandle.inst.Despawn(temp);
		
		GameObject result = PoolHandle.inst.createGameObject(effectName, target.transform.position, target.transform.rotation);
		if (adjuster.isFollow)
		{
			result.GetComponent<EffectAdjust>().setFollowTarget(target);
		}
		
		// The right-hand copy spawns at the left hand's position and only follows the right hand
		// when isFollow is set. It is not returned.
		if(handTarget !=null){
			GameObject result22 = PoolHandle.inst.createGameObject(effectName, target.transform.position, target.transform.rotation);
			if (adjuster.isFollow)
			{
				result22.GetComponent<EffectAdjust>().setFollowTarget(handTarget);
			}
		}
		
		return result;
	}
	//A-target_type,B-target_type
	public GameObject createEffect(string effectName, GameMonster a,GameMonster b)
	{
		return createRealEffect(effectName, a == null?null:a.go, b == null ? null : b.go);
	}
	
	//A-target_type
	public GameObject createEffect(string effectName, GameTrap b)
	{
		return createRealEffect(effectName, null, b.gameObject);
	}
}
