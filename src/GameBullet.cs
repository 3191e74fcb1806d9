/*
 * Moves a pooled projectile from a point on its shooter to a point on its target, then applies the
 * skill's effect when it arrives. A spawner calls init to set the origin, target, damage and
 * flight settings. Start and Update then check that the shooter and target still exist, hold the
 * bullet at the muzzle during an optional delay, and move it each frame, either straight at the
 * target (updateFollow) or along a curving path (updateBanye2). On arrival, onCompleted applies
 * damage, buffs, a trap or a summon and plays a hit effect, and softDead returns the object to the
 * pool.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// the game bullet
/// </summary>
public class GameBullet: MonoBehaviour 
{
    Transform _shootFromParent;
    Vector3 _shootFromLocalPosition;
    Transform _shootTargetParent;
    Vector3 _shootTargetLocalPosition;
    /// <summary>
    /// A fixed world target. Any non-zero value overrides the target transform, so Vector3.zero
    /// means "not set".
    /// </summary>
    Vector3 _shootTargetGlobalPos = Vector3.zero;
    Camera _theCamera;
    DamageInfo _damageInfo;
    GameObject _bulletOwner; // who send the bullet

    ConfigSkill _weaponBean;
    List<GameBuff> _buff;
    /// <summary>
    /// Overwritten in init by the skill's bulletSpeed plus speedInc. It is multiplied by
    /// Time.deltaTime, so it is in world units per second.
    /// </summary>
    float _speed = 0.06f;
    ParticleSystem[] rotaParticleList;
    ParticleSystem[] rotaParticleRearList;
    ParticleSystem delayShowParticle;
    /// <summary>
    /// Seconds the bullet stays pinned to the muzzle before it starts flying. Update counts it
    /// down.
    /// </summary>
    float _delayTime;
    /// <summary>
    /// The displacement of the last frame. It is used to orient the hit effect.
    /// </summary>
    Vector3 _lastDir = Vector3.zero;
    // bullet addon
    float _randomAngle;
    float _randomAngleH;
    float _randomAngleF;
    BulletAdjust.BULLET_TYPE bulletType;
    BulletAdjust ba;
    /// <summary>
    /// Needs a BulletAdjust on the same object, because every setting below is read from it.
    /// </summary>
    void Awake()
    {
        ba = GetComponent<BulletAdjust>();
        bulletType = ba.bulletType;
        rotaParticleList = ba.rotaParticle;
        rotaParticleRearList = ba.rotaRear;
        delayShowParticle = ba.delayShowParticle;
    }
    /// <summary>
    /// Despawns and returns true when the shooter transform has been destroyed (Unity's == null is
    /// true for destroyed objects), or when there is neither a target transform nor a fixed target
    /// position.
    /// </summary>
    private bool checkActorDeadAndDestory()
    {
        if (_shootFromParent == null)
        {
            // The owner of parent is destory
            PoolHandle.inst.Despawn(gameObject);
            return true;
        }
        if (_shootTargetParent == null && _shootTargetGlobalPos == Vector3.zero)
        {
            PoolHandle.inst.Despawn(gameObject);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Runs before the first Update. It aims the particles at the target and seeds _lastDir with
    /// the direction toward it.
    /// </summary>
    void Start () {
        if (checkActorDeadAndDestory())
        {
            return;
        }
        updateParticleRota(Vector3.zero);
        _lastDir = getShootTargetGlobalPosition() - transform.position;
    }
    /// <summary>
    /// Any non-zero vector takes priority over the target transform in
    /// getShootTargetGlobalPosition. TRAP skills also spawn their trap at this position.
    /// </summary>
    public void setShootTargetGlobalPos(Vector3 v)
    {
        this._shootTargetGlobalPos = v;
    }
    /// <summary>
    /// Must run before the first Update. It dereferences shootFromParent and weaponBean, so both
    /// must be non-null.
    /// </summary>
    public void init (ConfigSkill weaponBean,
        GameObject bulletOwner,
        Transform shootFromParent, 
        Vector3 shootFromLocalPosition,
        Transform shootTargetParent,
        Vector3 shootTargetLocalPosition,
        DamageInfo damageInfo,
        List<GameBuff> buff,float delayTime,float speedInc)
	{
        _weaponBean = weaponBean;
		_theCamera = Camera.main;
        _bulletOwner = bulletOwner;
		_shootFromParent = shootFromParent;
        _shootFromLocalPosition = shootFromLocalPosition;
		_shootTargetParent = shootTargetParent;
        _shootTargetLocalPosition = shootTargetLocalPosition;
		_damageInfo = damageInfo;

        // Places the bullet at the muzzle's world position. Facing the target is only possible
        // when a target transform is given.
        transform.position = _shootFromParent.TransformPoint(_shootFromLocalPosition);
        if (_shootTargetParent != null)
        {
            transform.LookAt(getShootTargetGlobalPosition());
        }
        _speed = _weaponBean.bulletSpeed + speedInc;
        _buff = buff;
        _delayTime = delayTime;

        // bullet type
        if (bulletType == BulletAdjust.BULLET_TYPE.BANYE)
        {
            // Random sideways value in [-1, 1] and upward value in [0, 1], with forward starting
            // at 1.
            _randomAngle = Random.Range(-1f, 1f);
            _randomAngleH = Random.Range(0f, 1f);
            _randomAngleF = 1f;
        }
        else if (bulletType == BulletAdjust.BULLET_TYPE.BANYE2)
        {
            // 炎书特效的初始化飞行方式。
            _randomAngleF = ba.HAngleF;
            _randomAngle = Random.Range(ba.HAngleLRMin, ba.HAngleLRMax);
            // 左右分开
            if (_damageInfo.effectIndex % 2 == 0)
            {
                _randomAngle = -_randomAngle;
            }
            _randomAngleH = ba.HAngleHMin;
        }
        else if (bulletType == BulletAdjust.BULLET_TYPE.PARABOLA) {
            // No sideways bend and an upward value of 0.8. That value decays by 1 per second, so
            // the arc flattens after about 0.8 s.
            _randomAngleH = 0.8f;
            _randomAngle = 0f;
            _randomAngleF = 1f;
        }

        // Hides the delayed particle until Update finds the delay has expired and turns it back
        // on.
        if (delayTime > 0f && delayShowParticle != null) {
            delayShowParticle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Without a fixed position, the target transform must still exist.
    /// </summary>
    Vector3 getShootTargetGlobalPosition()
    {
        if (_shootTargetGlobalPos != Vector3.zero)
        {
            return _shootTargetGlobalPos;
        }
        return _shootTargetParent.TransformPoint(_shootTargetLocalPosition);
    }
    /// <summary>
    /// When z is non-zero it replaces the aim point. Both points are projected to the screen, and
    /// degrees = 90 − atan2 in degrees, which measures the angle clockwise from screen-up. Example:
    /// a target to the right gives delta (1,0), so atan2 = 0 and the result is 90°. Rear systems
    /// get a startRotation in radians, which affects newly emitted particles. Particles already
    /// alive in rotaParticleList get their rotation set in degrees.
    /// </summary>
    void updateParticleRota(Vector3 z)
    {
        Vector3 targetPos = getShootTargetGlobalPosition();
        if (z != Vector3.zero)
        {
            targetPos = z;
        }
        Vector3 targetOnScreen = _theCamera.WorldToScreenPoint(targetPos);
        Vector3 selfOnScreen = _theCamera.WorldToScreenPoint(transform.position);
        targetOnScreen.z = 0;
        selfOnScreen.z = 0;
        Vector3 delta = targetOnScreen - selfOnScreen;
        float angle = Mathf.Atan2(delta.y, delta.x);
        float degrees = (-angle + 0.5f * Mathf.PI) * 180 / Mathf.PI;

        foreach (ParticleSystem rotaParticle in rotaParticleRearList)
        {
            if (rotaParticle == null)
            {
                continue;
            }
            rotaParticle.startRotation = degrees / 180 * Mathf.PI;
        }
        foreach (ParticleSystem rotaParticle in rotaParticleList) 
        {
            if (rotaParticle == null)
            {
                continue;
            }
            // Fills the shared buffer with at most its length (1000) of live particles and returns
            // how many it copied.
            int length = rotaParticle.GetParticles(allParticle);
            for (int i = 0;i < length;++i) 
            {
                allParticle [i].rotation = degrees;
            }
            rotaParticle.SetParticles (allParticle, length);
        }
    }

    /// <summary>
    /// One buffer shared by every bullet so that no array is allocated per call. Its contents only
    /// matter within a single updateParticleRota call.
    /// </summary>
    static ParticleSystem.Particle[] allParticle = new ParticleSystem.Particle[1000];

    /// <summary>
    /// Re-reads the target each frame, so a moving target is tracked. Example: speed 10 and
    /// deltaTime 0.02 give a step of 0.2. While more than 0.2 remains, the bullet moves 0.2 toward
    /// the target. Otherwise it snaps onto the target and finishes.
    /// </summary>
    void updateFollow()
    {
        Vector3 targetP = getShootTargetGlobalPosition();
        transform.LookAt(targetP);

        Vector3 dir = targetP - transform.position;
        float step = _speed * Time.deltaTime;
        if (dir.magnitude > step)
        {
            Vector3 dir_normalized = dir.normalized;
            Vector3 deltaV = step * dir_normalized;
            transform.Translate(deltaV,Space.World);
            updateParticleRota(Vector3.zero);
        } else {
            transform.position = targetP;
            onCompleted();
            softDead();
        }
    }
    /// <summary>
    /// Each bend value moves toward 0 by deltaTime per second. It is snapped to exactly 0 once it
    /// is within one step, so it cannot flip sign around zero. Example: 0.25 with deltaTime 0.1
    /// goes 0.15, 0.05, then 0.
    /// </summary>
    void updateBanye2()
    {
        Vector3 targetP = getShootTargetGlobalPosition();
        float deltaTime = Time.deltaTime;

        _randomAngle = _randomAngle > 0 ? (_randomAngle - deltaTime) : (_randomAngle + deltaTime);
        if (Mathf.Abs(_randomAngle) <= deltaTime)
        {
            _randomAngle = 0;
        }
        _randomAngleH = _randomAngleH > 0 ? (_randomAngleH - deltaTime) : (_randomAngleH + deltaTime);
        if (Mathf.Abs(_randomAngleH) <= deltaTime)
        {
            _randomAngleH = 0;
        }
        // Forward grows by deltaTime while below 1 and is pinned to exactly 1 once it reaches 1.
        _randomAngleF = _randomAngleF >= 1f ? 1 : (_randomAngleF + deltaTime);

        float deltaPosition = _speed * Time.deltaTime;
        // Arrival uses the straight-line distance, even though the bullet moves along the bent
        // direction.
        if ((targetP - transform.position).magnitude <= deltaPosition)
        {
            transform.position = targetP;
            onCompleted();
            softDead();
        } else {
            Vector3 lookatDir =  targetP - transform.position;
            lookatDir.Normalize();
            // Normalizing makes each frame's move exactly deltaPosition long whatever the bend
            // values are. The look rotation maps local forward to the direction toward the target,
            // so (0,0,1) flies straight at it.
            Vector3 vangle = new Vector3(_randomAngle,_randomAngleH,_randomAngleF);
            vangle.Normalize();
            Quaternion rotation = new Quaternion();
            rotation.SetLookRotation(lookatDir);
            lookatDir = rotation * vangle;
            lookatDir *= deltaPosition;
            // Particles are aimed at the next position before the bullet moves there.
            updateParticleRota(transform.position  + lookatDir);
            transform.position = transform.position + lookatDir;
        }
    }

	/// <summary>
	/// Stamps each buff with the caster's monster, the shooter and impact positions, and the skill
	/// info. The shooter must carry a GameActorData.
	/// </summary>
	void fillBuffData(List<GameBuff> buffList)
	{
        for (int i = 0; i < buffList.Count; ++i)
		{
            GameBuff buff = buffList[i];
            buff.a = _shootFromParent.GetComponent<GameActorData>().gameMonster;
            buff.posA = _shootFromParent.transform.position;
            buff.posB = gameObject.transform.position;
            buff.skillInfo = _damageInfo.skillInfo;
        }
	}

    /// <summary>
    /// Dispatches on skill type. NORMAL adds buffs only when shootOnTarget is set and buffs exist,
    /// and deals damage unless the type is DUMMY. TRAP spawns a trap. SUMMON creates a summon.
    /// Afterwards any skill with a config shakes the camera and may play a hit effect.
    /// </summary>
    void onCompleted()
    {
        if (_damageInfo.configSkill.skillType == ConfigSkill.SKILL_TYPE.NORMAL)
        {
            GameActorData target = _shootTargetParent.GetComponent<GameActorData>();
            if (_damageInfo.shootOnTarget && _buff != null)
            {
                fillBuffData(_buff);
                target.gameMonster.addBuff(_buff);
            }

            if (_damageInfo.configSkill.dmgType != ConfigSkill.DMG_TYPE.DUMMY)
            {
                target.gameMonster.handleDamageInfo(_damageInfo);
            }
        }
        else if (_damageInfo.configSkill.skillType == ConfigSkill.SKILL_TYPE.TRAP)
        {
            fillBuffData(_buff);
            string prefab = getTrapPrefab(_damageInfo.configSkill);
            GameObject go = PoolHandle.inst.createGameObject(prefab);
            go.transform.position = _shootTargetGlobalPos;
            go.AddComponent<GameTrap>();
            go.GetComponent<GameTrap>().initTrap(_buff, _damageInfo.configSkill, _damageInfo.a, _damageInfo.effectIndex);
        }
        else if (_damageInfo.configSkill.skillType == ConfigSkill.SKILL_TYPE.SUMMON) { 
            if(_damageInfo.configSkill.id == 4122){// 4122是影子随从技能的技能id
                // The summon appears at the caster's position, not at the bullet's impact point.
                GameCore.inst.createSummon(_damageInfo.a, _damageInfo.a.go.transform.position,GameMonster.SUMMON_TYPE.SHADOW, _damageInfo);
            }else{// 非影子随从 Hardcode 中产生召唤物的 函数调用
                GameCore.inst.createSummon(_damageInfo.a, _damageInfo.a.go.transform.position,GameMonster.SUMMON_TYPE.SUMMON, _damageInfo);
            }
           
        }

        if (_damageInfo.configSkill != null)
        {
            GameCore.inst.shake(_damageInfo.configSkill.shakeTime);
            // The hit effect faces along _lastDir, the bullet's final movement.
            if (_shootTargetParent != null && _damageInfo.configSkill.dmgType != ConfigSkill.DMG_TYPE.DUMMY)
            {
                GameActorData target = _shootTargetParent.GetComponent<GameActorData>();
                playHitedEffect(target.gameMonster, _damageInfo, _lastDir);
            }
        }
    }

    /// <summary>
    /// Picks "fx_hit_Heal" when hpIncrease &gt; 0 and "fx_hit_default" otherwise. A non-empty
    /// hitEffect on the skill overrides both. For comboCount &gt; 1 it tries a suffixed name, e.g.
    /// "fx_hit_default_3", and uses it only if ResManager contains it.
    /// </summary>
    public static void playHitedEffect(GameMonster target,DamageInfo damageInfo, Vector3 dir) {
        // MonsterEffect
        string effectName;
        if (damageInfo.hpIncrease > 0)
        {
            effectName = "fx_hit_Heal";
        }
        else if (damageInfo.skillInfo != null && damageInfo.skillInfo.getSlot() == 0)
        {
            effectName = "fx_hit_default";
        }
        else if (damageInfo.isCriticalHit)
        {
            effectName = "fx_hit_default";
        }
        else
        {
            effectName = "fx_hit_default";
        }

        if (damageInfo.configSkill != null &&
            !string.IsNullOrEmpty(damageInfo.configSkill.hitEffect))
        {
            effectName = damageInfo.configSkill.hitEffect;
        }

        string tempEffectName;
        if (damageInfo.comboCount > 1)
        {
            tempEffectName = effectName + "_" + damageInfo.comboCount;
            if (ResManager.instance.contain(tempEffectName))
            {
                effectName = tempEffectName;
            }
        }
        GameObject ef = target.gameEffect.createEffect(effectName, null, target);
        ef.transform.LookAt(ef.transform.position + dir);
    }
	/// <summary>
	/// Same suffix rule as the hit effect. For example, trapAsset "x" with skillPoint 2 becomes
	/// "x_2" if that resource exists, and otherwise stays "x".
	/// </summary>
	string getTrapPrefab(ConfigSkill bean)
	{
		string trapPrefab = bean.trapAsset;

        if (_damageInfo.skillInfo.skillPoint > 1)
        {
            string temp = trapPrefab + "_" + _damageInfo.skillInfo.skillPoint;
            if (ResManager.instance.contain(temp))
            {
                trapPrefab = temp;
            }
        }
        return trapPrefab;
	}
	/// <summary>
	/// With a positive softDead, despawning is delayed and the component is disabled, so Update
	/// cannot move the bullet or hit again while it lingers.
	/// </summary>
	void softDead()
	{
		if (_weaponBean.softDead > 0) {
			PoolHandle.inst.Despawn (gameObject, _weaponBean.softDead);
			enabled = false;
		} else {
			PoolHandle.inst.Despawn (gameObject);
		}
	}

	/// <summary>
	/// A zero deltaTime (for example, a paused time scale) skips the frame entirely.
	/// </summary>
	void Update () {
        if (Time.deltaTime == 0)
        {
            return;
        }

        if (checkActorDeadAndDestory())
        {
            return;
        }
        // During the delay the bullet follows the muzzle, so it tracks a moving shooter. On the
        // frame the delay runs out it reveals the delayed particle and starts flying in that same
        // frame.
        if (_delayTime > 0) {
            _delayTime -= Time.deltaTime;
            if (_delayTime > 0) {
                Vector3 v = _shootFromParent.TransformPoint(_shootFromLocalPosition);
                transform.position = v;
                return;
            }
            if (delayShowParticle != null) {
                delayShowParticle.gameObject.SetActive(true);
            }
        }

        Vector3 oldpos = transform.position;
        // BANYE and PARABOLA share updateBanye2 with BANYE2 and differ only in the starting values
        // set in init. Bullet types not listed here do not move.
        if (bulletType == BulletAdjust.BULLET_TYPE.CLASSIC || bulletType == BulletAdjust.BULLET_TYPE.FROM_SKY)
        {
            updateFollow();
        }
        else if (bulletType == BulletAdjust.BULLET_TYPE.BANYE || bulletType == BulletAdjust.BULLET_TYPE.PARABOLA)
        {
            updateBanye2();
        }
        else if (bulletType == BulletAdjust.BULLET_TYPE.BANYE2) {
            updateBanye2();
        }

        // The actual displacement this frame, kept for the hit effect direction.
        _lastDir = transform.position - oldpos;
	}
}
