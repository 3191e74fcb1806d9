/// <summary>
/// A fields-only holder for one hit's skill, combo, buff, critical and damage values, plus the two
/// monsters a and b.
/// </summary>
public class DamageInfo
{
    public ConfigSkill configSkill;
    public SkillInfo skillInfo;
    public int comboCount;
    public GameBuff gameBuff;
    public bool isCriticalHit;
    public float elementRate;
    public bool shootOnTarget;
    public int damage;
    public int hpIncrease;
    public GameMonster a;
    public GameMonster b;
    public int effectIndex;
}
