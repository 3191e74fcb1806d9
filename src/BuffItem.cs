/// <summary>
/// Nests an enum of buff kinds whose members number up from zero in declared order, so inserting or
/// reordering one shifts every later value.
/// </summary>
public class BuffItem
{
    public enum BUFF_TYPE
    {
        DOT,
        STUN,
        SHIELD,
        SHIELD_TIMES,
        INVINCIBLE,
        SKILL,
        SPECIAL,
        HURT,
        PASSIVE_O_COMBLE3,
        SLOW,
        FAST,
        BEAT_BACK,
        DEFENCE,
        DEFENCE_DEC,
        GRAVITY,
        FLY,
        END_DMG,
        HP_KEEP_INC,
        HP_INC_BY_HIT,
        DODGE_INC,
        SP_INC,
        SUCK_BLOOD,
        HIT_BACK,
        ATTACK_INC,
        ATTACK_DEC,
        DMG_B_DEC,
        CANT_MOVE,
        SP_KEEP_DEC,
        CREATE_BLOCK,
        REMOVE_P_BUFF,
        REMOVE_N_BUFF,
        CHANGE_NORMAL,
        THRON,
        MOVE_TO_RANDOM_ENEMY,
        POS_BACK,
        POS_RECORD,
        TRANSFORM_DMG,
        IMMUNIZE_N_BUFF,
        CRITICAL_RATE_INC,
        CRITICAL_RATE_DEC,
        CRITICAL_DMG_INC,
        CRITICAL_DMG_DEC,
        /// <summary>
        /// Not zero: a default BUFF_TYPE is DOT.
        /// </summary>
        NONE,
        /// <summary>
        /// Aliases of DOT with the same value, so they can't be told apart from it at run time.
        /// </summary>
        DD_CHANGE_DIR = DOT, DMG = DOT
    }
}
