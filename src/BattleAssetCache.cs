/*
 * Warms the object pool before a battle. cacheEffect puts fixed materials and effects, every
 * bullet-bundle asset whose name starts with buff_, and the prefabs, animations and skill assets
 * of every enemy in every wave and of each monster in the current team into PoolHandle. use and
 * useMat skip names already pooled in this pass or missing from ResManager. The dictionary is
 * replaced at the end of cacheEffect, so the next battle pools again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleAssetCache
{
    /// <summary>
    /// Names pooled during the current cacheEffect pass; only the keys matter, and use and useMat
    /// share it, so a name seen by one is skipped by the other.
    /// </summary>
    static Dictionary<string, int> useCache = new Dictionary<string, int>();

    public static void cacheEffect()
    {
        // Mat
        useMat("AtkIncMaterial");
        useMat("BossMaterial");
        useMat("DeadMaterial");
        useMat("DodgeMaterial");
        useMat("HurtMaterial");
        useMat("SkillMaterial");

        use("other_reward_coin");
        use("MaterialInit");
        use("ui_block_boom");
        use("ui_block_boom_sp");
        use("ComIndicator");
        use("ComHurtText");
        use("ui_block_fly1");
        use("ui_block_fly2");
        use("ui_block_fly3");

        use("fx_hit_Heal");
        use("fx_hit_Normal");
        use("fx_hit_Normal2");
        use("fx_hit_forward");
        use("fx_hit_back");
        use("ComBlockLine2");
        use("ComBlockLine3");

        //Magic Spirit
        use("fx_n_Spirit_Fire");
        use("fx_n_Spirit_Water");
        use("fx_n_Spirit_Grass");
        use("fx_n_Spirit_Lightning");
        use("fx_n_Spirit_Stone");
        use("b_Spirit_Water");
        // Cache buff effect

        string[] list = ResManager.instance.getAssetNames("bullet");
        foreach (string assetName in list)
        {
            if (assetName.IndexOf("buff_") == 0)
            {
                use(assetName);
            }
        }

        // Enemy waves come first, then the player's team; the dictionary keeps a monster that
        // appears in both from being pooled twice, though useAnim has no such check.
        List<List<BeanMonster>> waveList = GameData.getInst().battleStatus.getEnemyWaveList();

        foreach (List<BeanMonster> enemies in waveList)
        {
            foreach (BeanMonster beanEnemy in enemies)
            {
                use(beanEnemy.configMonster.prefab);
                useAnim(beanEnemy.configMonster.prefab);
                foreach (BeanSkill skill in beanEnemy.skillList)
                {
                    cacheSkill(skill);
                }
            }
        }

        ModelMonster modelMonster = GameUser.inst.modelMonster;
        List<int> monsterIDList = GameData.getInst().battleStatus.currentTeam.monsterIdList;
        List<BeanMonster> monsters = new List<BeanMonster>();

        for (int i = 0; i < monsterIDList.Count; i++)
        {
            // Each id in the team is looked up in the user's monster model, and its prefab name
            // also keys its animations.
            BeanMonster bean = modelMonster.getMonster(monsterIDList[i]);
            use(bean.configMonster.prefab);
            useAnim(bean.configMonster.prefab);

            foreach (BeanSkill skill in bean.skillList)
            {
                cacheSkill(skill);
            }
        }

        // A new empty dictionary replaces the old one, so names pooled here are tried again on the
        // next call.
        useCache = new Dictionary<string, int>();
    }

    /// <summary>
    /// For effect, bullet and trap assets the _2 and _3 variants are also tried; use drops any that
    /// ResManager does not contain, so a skill without variants costs only the lookups.
    /// </summary>
    static void cacheSkill(BeanSkill skill)
    {
        if (!String.IsNullOrEmpty(skill.configSkill.effect))
        {
            use(skill.configSkill.effect);
            use(skill.configSkill.effect + "_2");
            use(skill.configSkill.effect + "_3");
        }
        if (!String.IsNullOrEmpty(skill.configSkill.bulletPrefab))
        {
            use(skill.configSkill.bulletPrefab);
            use(skill.configSkill.bulletPrefab + "_2");
            use(skill.configSkill.bulletPrefab + "_3");
        }
        if (!String.IsNullOrEmpty(skill.configSkill.hitEffect))
        {
            use(skill.configSkill.hitEffect);
        }
        if (!String.IsNullOrEmpty(skill.configSkill.startEffect))
        {
            use(skill.configSkill.startEffect);
        }
        if (!String.IsNullOrEmpty(skill.configSkill.trapAsset))
        {
            use(skill.configSkill.trapAsset);
            use(skill.configSkill.trapAsset + "_2");
            use(skill.configSkill.trapAsset + "_3");
        }
    }

    /// <summary>
    /// Tries ten fixed action names; only those that exist as ani_ assets are pooled.
    /// </summary>
    public static void useAnim(String keyName)
    {
        useSingleAnim(keyName, "idle");
        useSingleAnim(keyName, "attack");
        useSingleAnim(keyName, "hurt");
        useSingleAnim(keyName, "move");
        useSingleAnim(keyName, "die");
        useSingleAnim(keyName, "attack2");
        useSingleAnim(keyName, "attack3");
        useSingleAnim(keyName, "relax");
        useSingleAnim(keyName, "attack4");
        useSingleAnim(keyName, "up_down");
    }

    /// <summary>
    /// Takes the part of the prefab name after the first underscore, up to the first dash if there
    /// is one: m_slime-2 gives slime, so idle becomes ani_slime_idle. A name with no underscore
    /// gives pos -1, so the part starts at the beginning.
    /// </summary>
    static void useSingleAnim(String keyName, String actionName)
    {
        //"press_0-3-eyes" -> "ani_press_"
        int pos = keyName.IndexOf("_");
        int pos2 = keyName.IndexOf("-");
        if (pos2 != -1)
        {
            keyName = keyName.Substring(pos + 1, pos2 - pos - 1);
        }
        else
        {
            keyName = keyName.Substring(pos + 1, keyName.Length - pos - 1);
        }
        String assetName = "ani_" + keyName + "_" + actionName;
        if (ResManager.instance.contain(assetName))
        {
            PoolHandle.inst.putAnim(assetName);
        }
    }

    public static void useMat(string asset)
    {
        // A name already in useCache or absent from ResManager is ignored; an absent name is not
        // recorded, so it is checked again on each call.
        if (!useCache.ContainsKey(asset) && ResManager.instance.contain(asset))
        {
            useCache.Add(asset, 0);
            PoolHandle.inst.putMat(asset, null);
        }
    }

    public static void use(string asset)
    {
        if (!useCache.ContainsKey(asset) && ResManager.instance.contain(asset))
        {
            useCache.Add(asset, 0);
            PoolHandle.inst.put(asset, null);
        }
    }

}
