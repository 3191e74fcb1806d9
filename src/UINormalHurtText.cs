/*
 * Spawns pooled floating text and health indicators over monsters. The constructor stores the
 * newest instance in a static field so callers can reach it. addHurtText moves the monster's
 * center from world space to screen space and then into the UI camera's space. It offsets the
 * text, parents it under the top or bottom layer, and starts a heal, hit or dodge animation.
 */
using UnityEngine;

public class UINormalHurtText : BaseUINormalHurtTextView
{
    public static UINormalHurtText inst;

    public UINormalHurtText()
    {
        inst = this;
    }

    public void addIndicator(GameMonster gm)
    {
        GameObject go = PoolHandle.inst.createGameObject("ComIndicator");

        go.transform.SetParent(mHp.transform, false);
        go.transform.position = Vector3.down * 100; //prevent showing

        // The indicator reads its actor data from the monster's object.
        go.GetComponent<IndicatorView>().setActor(gm.go.GetComponent<GameActorData>());
    }

    public void addHurtText(GameMonster gm, DamageInfo damageInfo, float playTextHeight)
    {
        GameObject go = PoolHandle.inst.createGameObject("ComHurtText");
        Vector3 center = gm.go.GetComponent<GameActorRef>().center.transform.position;
        Vector3 canvasPos = Camera.main.WorldToScreenPoint(center);
        Vector3 p = GameCore.inst.uiCamera.ScreenToWorldPoint(canvasPos);
        // Keeps this view's depth so the text sits on the UI plane.
        p.z = this.gameObject.transform.position.z;

        // Critical hits go on the top layer at a fixed 1.2 above center. Other hits go on the
        // bottom layer at playTextHeight plus 0.5. Both get up to 0.15 of random horizontal
        // jitter.
        if (damageInfo.isCriticalHit)
        {
            p.x += UnityEngine.Random.Range(-0.15f, 0.15f);
            p.y += 1.2f;
            go.transform.SetParent(mTop,false);
        }
        else
        {
            p.x += UnityEngine.Random.Range(-0.15f, 0.15f);
            p.y += playTextHeight + 0.5f;
            go.transform.SetParent(mBottom, false);
        }
        go.transform.position = p;
        HurtTextController hurtTextController = go.GetComponent<HurtTextController>();

        // Healing wins over every other case. Otherwise an on-target shot shows damage and a miss
        // shows the dodge animation.
        if (damageInfo.hpIncrease > 0)
        {
            hurtTextController.startAnimForHeal(damageInfo.hpIncrease);
        }
        else
        {
            if (damageInfo.shootOnTarget)
            {
                hurtTextController.startAnim(gm.team, damageInfo.damage, damageInfo.isCriticalHit, damageInfo.elementRate);
            }
            else
            {
                hurtTextController.startAnimForDoage();
            }
        }
    }
}
