using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds a queue of replacement skill IDs chosen in start from the source skill's config ID, and
/// hands them out in order through popSkillID. Config ID 4162 queues 18 entries.
/// </summary>
public class GameBuffChangeSkill : GameBuff
{
	public List<int> skillID = new List<int>();

	/// <summary>
	/// Once the queue is empty, popping returns -1 and marks the buff dead, so the next update
	/// applies it and ends it.
	/// </summary>
	public int popSkillID() {
		if (skillID.Count > 0) {
			int sid = skillID[0];
			skillID.RemoveAt(0);
			return sid;
		} else if (skillID.Count == 0) {
			markDead = true;
		}
		return -1;
	}

	public override GameBuff clone ()
	{
		GameBuff buff = new GameBuffChangeSkill ();
		fillBaseAttr(buff);
		return buff;
	}

	public override void start(GameMonster gameMonster) {
		base.start (gameMonster);
		
		// This check is separate from the chain below, so 4013 also falls through to the later
		// tests.
		if (skillInfo.getConfigSkill().id == 4013) {
			skillID.Add (5110);
			skillID.Add (5111);
			skillID.Add (5112);
		} 
		if (skillInfo.getConfigSkill().id == 4152) {
			skillID.Add(4154);
			skillID.Add(4155);
		}
		else if (skillInfo.getConfigSkill().id == 4162) {			
			skillID.Add (5114);
			skillID.Add (5113);
			skillID.Add (4164);
			skillID.Add (5113);
			skillID.Add (4164);
			skillID.Add (5113);
			skillID.Add (4164);
			skillID.Add (5113);
			skillID.Add (4164);
			skillID.Add (5113);
			skillID.Add (4164);
			skillID.Add (5113);
			skillID.Add (4164);
			skillID.Add (5113);
			skillID.Add (4164);
			skillID.Add (5113);
			skillID.Add (4164);
			skillID.Add (5115);

		}
		else if (skillInfo.getConfigSkill().id == 4432) {
			skillID.Add (4434);
		}
	}
}
