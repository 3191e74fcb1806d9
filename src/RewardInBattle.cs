/*
 * Holds particle-system lists, per-system time and coin dictionaries, and a shared 100-slot
 * particle buffer. add only dispatches REWARD_COIN_SHOW_INBATTLE, and tick has an empty body.
 */
using UnityEngine;
using System.Collections.Generic;

public class RewardInBattle
{
    static ParticleSystem.Particle[] allParticle = new ParticleSystem.Particle[100];

    Camera _uiCamera;
    public int totalCoin = 0;

    public List<ParticleSystem> list = new List<ParticleSystem>();
    public Dictionary<ParticleSystem, float> poolTime = new Dictionary<ParticleSystem, float>();
    public Dictionary<ParticleSystem, int> poolCoin = new Dictionary<ParticleSystem, int>();	

	/// <summary>
	/// The particle system and coin arguments are not used, and the event is dispatched with null
	/// data.
	/// </summary>
	public void add(ParticleSystem ps, int coin){        
        GameEventListener.inst.dispatchEvent(GameEvent.REWARD_COIN_SHOW_INBATTLE, null);
    }

    public void tick()
    {        
    }
}
