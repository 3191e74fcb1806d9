/// <summary>
/// Converts text labels into game enum values. Each static method compares its input with fixed
/// strings using exact, case-sensitive equality. It returns the matching member, or a fixed default
/// when nothing matches. The methods share no state and can be called in any order.
/// </summary>
public class GoogleDocConstant {

    public GoogleDocConstant() {
    }

    /// <summary>
    /// A null or unknown label matches nothing. Because equality is exact, "M_COMBO_3_REPLACE" is
    /// never taken for "M_COMBO_3", so the order of the checks does not matter.
    /// </summary>
    public static PassiveSkill.PASSIVE_SKILL_MODE getPassiveSkillMode(string str) {
        if (str == "O_COMBO_3_M_COUNT_1") {
            return PassiveSkill.PASSIVE_SKILL_MODE.O_COMBO_3_M_COUNT_1;
        }

        if (str == "O_COMBO_3_M_COUNT_1_REPLACE") {
            return PassiveSkill.PASSIVE_SKILL_MODE.O_COMBO_3_M_COUNT_1_REPLACE;
        }

        if (str == "O_COMBO_3") {
            return PassiveSkill.PASSIVE_SKILL_MODE.O_COMBO_3;
        }

        if (str == "M_COMBO_3") {
            return PassiveSkill.PASSIVE_SKILL_MODE.M_COMBO_3;
        }

        if (str == "M_COMBO_3_REPLACE") {
            return PassiveSkill.PASSIVE_SKILL_MODE.M_COMBO_3_REPLACE;
        }

        if (str == "M_COUNT_1") {
            return PassiveSkill.PASSIVE_SKILL_MODE.M_COUNT_1;
        }

        if (str == "M_COUNT_1_CHANCE") {
            return PassiveSkill.PASSIVE_SKILL_MODE.M_COUNT_1_CHANCE;
        }

        if (str == "M_COUNT_3") {
            return PassiveSkill.PASSIVE_SKILL_MODE.M_COUNT_3;
        }

        if (str == "M_COUNT_4") {
            return PassiveSkill.PASSIVE_SKILL_MODE.M_COUNT_4;
        }

        if (str == "M_COUNT_5") {
            return PassiveSkill.PASSIVE_SKILL_MODE.M_COUNT_5;
        }

        if (str == "M_NORMAL_ATTACK_3") {
            return PassiveSkill.PASSIVE_SKILL_MODE.M_NORMAL_ATTACK_3;
        }

        if (str == "M_NORMAL_ATTACK_4") {
            return PassiveSkill.PASSIVE_SKILL_MODE.M_NORMAL_ATTACK_4;
        }

        if (str == "M_NORMAL_ATTACK_5") {
            return PassiveSkill.PASSIVE_SKILL_MODE.M_NORMAL_ATTACK_5;
        }

        if (str == "HIT_CHANCE") {
            return PassiveSkill.PASSIVE_SKILL_MODE.HIT_CHANCE;
        }

        if (str == "HIT_CHANCE_P10") {
            return PassiveSkill.PASSIVE_SKILL_MODE.HIT_CHANCE_P10;
        }

        if (str == "HIT_CHANCE_P20") {
            return PassiveSkill.PASSIVE_SKILL_MODE.HIT_CHANCE_P20;
        }

        // An unknown label falls back to M_NORMAL_ATTACK_5, the same result as the explicit
        // "M_NORMAL_ATTACK_5" label, so a misspelled label cannot be told apart from that one.
        return PassiveSkill.PASSIVE_SKILL_MODE.M_NORMAL_ATTACK_5;
    }

    /// <summary>
    /// Labels mix cases, spaces and underscores ("shield times", "Invincible", "hit back",
    /// "ImmunizeNBuff"). Each must match character for character, so "invincible" falls through to
    /// NONE.
    /// </summary>
    public static BuffItem.BUFF_TYPE getBuffType(string str) {
        if (str == "dot") {
            return BuffItem.BUFF_TYPE.DOT;
        }

        if (str == "stun") {
            return BuffItem.BUFF_TYPE.STUN;
        }

        if (str == "shield") {
            return BuffItem.BUFF_TYPE.SHIELD;
        }

        if (str == "shield times") {
            return BuffItem.BUFF_TYPE.SHIELD_TIMES;
        }

        if (str == "Invincible") {
            return BuffItem.BUFF_TYPE.INVINCIBLE;
        }

        if (str == "defence") {
            return BuffItem.BUFF_TYPE.DEFENCE;
        }

        if (str == "defence_dec") {
            return BuffItem.BUFF_TYPE.DEFENCE_DEC;
        }

        if (str == "slow") {
            return BuffItem.BUFF_TYPE.SLOW;
        }

        if (str == "fast") {
            return BuffItem.BUFF_TYPE.FAST;
        }

        if (str == "beat back") {
            return BuffItem.BUFF_TYPE.BEAT_BACK;
        }

        if (str == "gravity") {
            return BuffItem.BUFF_TYPE.GRAVITY;
        }

        if (str == "fly") {
            return BuffItem.BUFF_TYPE.FLY;
        }

        if (str == "endDmg") {
            return BuffItem.BUFF_TYPE.END_DMG;
        }

        if (str == "hpKeepInc") {
            return BuffItem.BUFF_TYPE.HP_KEEP_INC;
        }

        if (str == "hpIncByHit") {
            return BuffItem.BUFF_TYPE.HP_INC_BY_HIT;
        }

        if (str == "dodge_inc") {
            return BuffItem.BUFF_TYPE.DODGE_INC;
        }

        if (str == "sp_inc") {
            return BuffItem.BUFF_TYPE.SP_INC;
        }

        if (str == "sp_keep_dec") {
            return BuffItem.BUFF_TYPE.SP_KEEP_DEC;
        }

        if (str == "suckBlood") {
            return BuffItem.BUFF_TYPE.SUCK_BLOOD;
        }

        if (str == "hit back") {
            return BuffItem.BUFF_TYPE.HIT_BACK;
        }

        if (str == "attack_inc") {
            return BuffItem.BUFF_TYPE.ATTACK_INC;
        }

        if (str == "attack_dec") {
            return BuffItem.BUFF_TYPE.ATTACK_DEC;
        }

        if (str == "dmg_b_dec") {
            return BuffItem.BUFF_TYPE.DMG_B_DEC;
        }

        if (str == "cant_move") {
            return BuffItem.BUFF_TYPE.CANT_MOVE;
        }

        if (str == "create_block") {
            return BuffItem.BUFF_TYPE.CREATE_BLOCK;
        }

        if (str == "change_normal") {
            return BuffItem.BUFF_TYPE.CHANGE_NORMAL;
        }

        if (str == "thron") {
            return BuffItem.BUFF_TYPE.THRON;
        }

        if (str == "moveToRandomEnemy") {
            return BuffItem.BUFF_TYPE.MOVE_TO_RANDOM_ENEMY;
        }

        if (str == "posBack") {
            return BuffItem.BUFF_TYPE.POS_BACK;
        }

        if (str == "posRecord") {
            return BuffItem.BUFF_TYPE.POS_RECORD;
        }

        if (str == "transform_dmg") {
            return BuffItem.BUFF_TYPE.TRANSFORM_DMG;
        }

        if (str == "ImmunizeNBuff") {
            return BuffItem.BUFF_TYPE.IMMUNIZE_N_BUFF;
        }

        if (str == "removePBuff") {
            return BuffItem.BUFF_TYPE.REMOVE_P_BUFF;
        }

        if (str == "removeNBuff") {
            return BuffItem.BUFF_TYPE.REMOVE_N_BUFF;
        }

        if (str == "criticalRateInc") {
            return BuffItem.BUFF_TYPE.CRITICAL_RATE_INC;
        }

        if (str == "criticalRateDec") {
            return BuffItem.BUFF_TYPE.CRITICAL_RATE_DEC;
        }

        if (str == "criticalDmgInc") {
            return BuffItem.BUFF_TYPE.CRITICAL_DMG_INC;
        }

        if (str == "criticalDmgDec") {
            return BuffItem.BUFF_TYPE.CRITICAL_DMG_DEC;
        }

        // NONE is the only result that signals an unrecognised buff label.
        return BuffItem.BUFF_TYPE.NONE;
    }

    /// <summary>
    /// Only "DMG", "HEAL" and "HEAL_BY_DPH" are recognised; null or any other text gives DUMMY.
    /// </summary>
    public static ConfigSkill.DMG_TYPE getDmgType(string str) {
        if (str == "DMG") {
            return ConfigSkill.DMG_TYPE.DMG;
        }

        if (str == "HEAL") {
            return ConfigSkill.DMG_TYPE.HEAL;
        }

        if (str == "HEAL_BY_DPH") {
            return ConfigSkill.DMG_TYPE.HEAL_BY_DPH;
        }

        return ConfigSkill.DMG_TYPE.DUMMY;
    }

    /// <summary>
    /// Unknown labels fall back to BULLET, the same result as "bullet".
    /// </summary>
    public static ConfigSkill.SKILL_TYPE getSkillType(string str) {
        if (str == "bullet") {
            return ConfigSkill.SKILL_TYPE.BULLET;
        }

        if (str == "trap") {
            return ConfigSkill.SKILL_TYPE.TRAP;
        }

        if (str == "summon") {
            return ConfigSkill.SKILL_TYPE.SUMMON;
        }

        return ConfigSkill.SKILL_TYPE.BULLET;
    }

    /// <summary>
    /// Only "bigger" changes the result; every other input, including null, gives REPEAT.
    /// </summary>
    public static GameMonster.COMBO_TYPE getComboType(string str) {
        if (str == "repeat") {
            return GameMonster.COMBO_TYPE.REPEAT;
        }

        if (str == "bigger") {
            return GameMonster.COMBO_TYPE.BIGGER;
        }

        return GameMonster.COMBO_TYPE.REPEAT;
    }

    /// <summary>
    /// The labels put the side first ("FRIEND_FAR") while the enum names put it last (FAR_FRIEND).
    /// When adding a target, both must be kept in step by hand.
    /// </summary>
    public static GameMonster.TARGET_TYPE getTargetType(string str) {
        if (str == "FRIEND_FAR") {
            return GameMonster.TARGET_TYPE.FAR_FRIEND;
        }

        if (str == "LOSS_HP_MAX_FRIEND") {
            return GameMonster.TARGET_TYPE.LOSS_HP_MAX_FRIEND;
        }

        if (str == "FRIEND_HP_LESS") {
            return GameMonster.TARGET_TYPE.HP_LESS_FRIEND;
        }

        if (str == "FRIEND_NEAR") {
            return GameMonster.TARGET_TYPE.NEAR_FRIEND;
        }

        if (str == "FRIEND_RANDOM") {
            return GameMonster.TARGET_TYPE.RANDOM_FRIEND;
        }

        if (str == "FRIEND_FRONT") {
            return GameMonster.TARGET_TYPE.FRONT_FRIEND;
        }

        if (str == "FRIENDS_ALL") {
            return GameMonster.TARGET_TYPE.ALL_FRIENDS;
        }

        if (str == "ENEMIES_ALL") {
            return GameMonster.TARGET_TYPE.ALL_ENEMIES;
        }

        if (str == "ENEMY_FRONT") {
            return GameMonster.TARGET_TYPE.FRONT_ENEMY;
        }

        if (str == "ENEMY_RANDOM") {
            return GameMonster.TARGET_TYPE.RANDOM_ENEMY;
        }

        if (str == "ENEMY_NEAR") {
            return GameMonster.TARGET_TYPE.NEAR_ENEMY;
        }

        if (str == "ENEMY_HP_LESS") {
            return GameMonster.TARGET_TYPE.HP_LESS_ENEMY;
        }

        if (str == "ENEMY_FAR") {
            return GameMonster.TARGET_TYPE.FAR_ENEMY;
        }

        if (str == "OWNED_SUMMON") {
            return GameMonster.TARGET_TYPE.OWNED_SUMMON;
        }

        // An unrecognised or null label targets SELF.
        return GameMonster.TARGET_TYPE.SELF;
    }
}
