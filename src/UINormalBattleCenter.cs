using UnityEngine;

/// <summary>
/// Centre banners of the battle: the start banner until the fight starts, the wave counter, and
/// the boss entrance. When a boss appears the fight holds (GameCore.bossComing) while the camera
/// zooms in to the boss, rests on it with the boss banner, and zooms back out; GameCamera reads
/// each step's progress through the rates.
/// </summary>
public class UINormalBattleCenter : BaseUINormalBattleCenterView
{
	public static UINormalBattleCenter inst;

	private const float BOSS_ANIM_IN_TIME = 0.5f;
	private const float BOSS_ANIM_FOCUS_TIME = 1.5f;
	private const float BOSS_ANIM_OUT_TIME = 0.5f;

	// Seconds into the boss entrance; below 0 when none is playing.
	private float _bossAnimTime = -1;

	protected override void OnCreated()
	{
		base.OnCreated();
		inst = this;
		mBoss.gameObject.SetActive(false);
		mBossInfo.gameObject.SetActive(false);
		mWin.gameObject.SetActive(false);
		mWave.gameObject.SetActive(false);
	}

	protected override void OnStarted()
	{
		// The first wave was made before this view; later waves call showWave themselves.
		showWave();
	}

	public void showWave()
	{
		if (GameCore.inst == null)
		{
			return;
		}
		mWaveText.text = "Wave : " + (GameCore.inst.currentWaveIndex + 1) + "/" + GameCore.inst.totalWave;
		mWave.gameObject.SetActive(true);
	}

	public void markBossCreated(GameMonster boss)
	{
		_bossAnimTime = 0;
		GameCore.inst.bossComing = true;
		setCameraStep(GameCamera.STEP_ZOOM_IN);
		mBossText.text = IconMgr.getDisplayName(boss.bean.typeId);
		mBoss.gameObject.SetActive(true);
		mBossInfo.gameObject.SetActive(true);
	}

	/// <summary>
	/// The last enemy died: a boss entrance still playing ends at once, the victory banner shows
	/// and the camera turns to the last enemy that fell.
	/// </summary>
	public void markDeadAnim()
	{
		if (_bossAnimTime >= 0)
		{
			endBossAnim();
		}
		mWin.gameObject.SetActive(true);
		if (GameCamera.inst != null)
		{
			GameCamera.inst.battleEndCameraAnim = true;
		}
	}

	public float getBossAnimInRate()
	{
		return Mathf.Clamp01(_bossAnimTime / BOSS_ANIM_IN_TIME);
	}

	public float getBossAnimFocusRate()
	{
		return Mathf.Clamp01((_bossAnimTime - BOSS_ANIM_IN_TIME) / BOSS_ANIM_FOCUS_TIME);
	}

	public float getBossAnimOutRate()
	{
		return Mathf.Clamp01((_bossAnimTime - BOSS_ANIM_IN_TIME - BOSS_ANIM_FOCUS_TIME) / BOSS_ANIM_OUT_TIME);
	}

	private void setCameraStep(int step)
	{
		if (GameCamera.inst != null)
		{
			GameCamera.inst.bossCommingCameraAnim = true;
			GameCamera.inst.bossCommingCameraAnimStep = step;
		}
	}

	private void endBossAnim()
	{
		_bossAnimTime = -1;
		GameCore.inst.bossComing = false;
		if (GameCamera.inst != null)
		{
			GameCamera.inst.bossCommingCameraAnim = false;
		}
		mBoss.gameObject.SetActive(false);
		mBossInfo.gameObject.SetActive(false);
	}

	void Update()
	{
		if (GameCore.inst != null && GameCore.inst.isFighting)
		{
			mStart.gameObject.SetActive(false);
		}
		if (_bossAnimTime < 0)
		{
			return;
		}
		_bossAnimTime += Time.deltaTime;
		if (_bossAnimTime >= BOSS_ANIM_IN_TIME + BOSS_ANIM_FOCUS_TIME + BOSS_ANIM_OUT_TIME)
		{
			endBossAnim();
		}
		else if (_bossAnimTime >= BOSS_ANIM_IN_TIME + BOSS_ANIM_FOCUS_TIME)
		{
			setCameraStep(GameCamera.STEP_ZOOM_OUT);
		}
		else if (_bossAnimTime >= BOSS_ANIM_IN_TIME)
		{
			setCameraStep(GameCamera.STEP_ZOOM_FOCUS);
		}
	}
}
