/*
 * Builds the pre-battle PVP scene: three of the player's team monsters and three of the opponent's
 * are spawned into their containers, slid in from the sides, and then told to attack. Start reads
 * the current team and the PVP opponent from the battle status and calls setDemo for each slot. It
 * then schedules an attack trigger on every collected animator 1.6 seconds later. setDemo
 * instantiates the monster prefab, shifts it vertically by its center, sets animator layer 1's
 * weight from the monster's height, and starts the container's slide after a random delay.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;
using System.Collections.Generic;
using DG.Tweening;

public class ComPVPPreBattle : ComponentBase
{
    public Transform team;
    public Transform opponent;
    public Camera camera;
    public Transform teamContainer1;
    public Transform teamContainer2;
    public Transform teamContainer3;
    public Transform opponentContainer1;
    public Transform opponentContainer2;
    public Transform opponentContainer3;

    List<Animator> _demoAnims;
    List<GameObject> _bars;

    void Start()
    {
            _demoAnims = new List<Animator>();
            int leaderId = GameData.getInst().battleStatus.currentTeam.leaderId;
            int monsterId = GameData.getInst().battleStatus.currentTeam.monsterIdList[0];
            // Team containers start 5.4 units right of their resting x and slide back to it;
            // opponent containers start 5.4 units left.
            setDemo(teamContainer1, GameUser.inst.modelMonster.getMonster(monsterId), teamContainer1.localPosition.x + 5.4f, teamContainer1.localPosition.x, (monsterId == leaderId));

            monsterId = GameData.getInst().battleStatus.currentTeam.monsterIdList[1];
            setDemo(teamContainer2, GameUser.inst.modelMonster.getMonster(monsterId), teamContainer2.localPosition.x + 5.4f, teamContainer2.localPosition.x, (monsterId == leaderId));

            monsterId = GameData.getInst().battleStatus.currentTeam.monsterIdList[2];
            setDemo(teamContainer3, GameUser.inst.modelMonster.getMonster(monsterId), teamContainer3.localPosition.x + 5.4f, teamContainer3.localPosition.x, (monsterId == leaderId));

            leaderId = GameData.getInst().battleStatus.pvpOpponent.leaderId;
            // The opponent's monsters come from the first entry of monsterList, one per slot.
            BeanMonster bean = GameData.getInst().battleStatus.pvpOpponent.monsterList[0][0];
            setDemo(opponentContainer1, bean, opponentContainer1.localPosition.x - 5.4f, opponentContainer1.localPosition.x, (monsterId == leaderId));

            bean = GameData.getInst().battleStatus.pvpOpponent.monsterList[0][1];
            setDemo(opponentContainer2, bean, opponentContainer2.localPosition.x - 5.4f, opponentContainer2.localPosition.x, (monsterId == leaderId));

            bean = GameData.getInst().battleStatus.pvpOpponent.monsterList[0][2];
            setDemo(opponentContainer3, bean, opponentContainer3.localPosition.x - 5.4f, opponentContainer3.localPosition.x, (monsterId == leaderId));

        // Slides start after 0.9 to 1.2 seconds and last 0.5 seconds, ending between 1.4 and 1.7
        // seconds, so the attack at 1.6 seconds lands near their end.
        RpcProxyDelegator.getInst().delayCall(1.6f, ()=>{
            for (int j=0; j<_demoAnims.Count; j++){
                _demoAnims[j].SetTrigger("attack");
            }
        });
    }

    void setDemo(Transform container, BeanMonster bean, float fromX, float toX, bool isLeader=false){
        GameObject obj = AllPrefabs.inst.instantiateGameObject(bean.configMonster.prefab);
        obj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        obj.transform.SetParent(container, false);
        obj.AddComponent<GameActorRef>();
        // For example, a center at y 1.2 with scale 2 gives (1.2 - 0.4) * 2 = 1.6, and the model
        // is placed at y -1.6 + 0.7 = -0.9.
        float yOffset = obj.GetComponent<GameActorRef>().center.transform.localPosition.y - 0.4f; //0.4: should be half the height of torso
        yOffset *= obj.transform.localScale.y;

        // A height of 0 leaves the model at the container origin with no offset.
        if (bean.configMonster.height == 0f) {
            obj.transform.localPosition = new Vector3(0.0f, 0.0f, 0);
        } else {
            obj.transform.localPosition = new Vector3(0.0f, 0.0f - yOffset + 0.7f, 0);
        }
        _demoAnims.Add(obj.GetComponentInChildren<Animator>());

        Animator an = obj.GetComponentInChildren<Animator>();
        // The monster's height doubles as the weight of animator layer 1, so a height of 0 leaves
        // that layer with no weight.
        an.SetLayerWeight(1, bean.configMonster.height);
        Vector3 pos = container.localPosition;
        pos.x = fromX;
        container.localPosition = pos;
        // Container x is first set to fromX, then eased back to toX over 0.5 seconds with a slight
        // overshoot.
        Tweener t = container.DOLocalMoveX(toX, 0.5f);
        t.SetEase(Ease.OutBack);
        t.SetDelay(UnityEngine.Random.Range(0.9f, 1.2f));
    }

    void Update()
    {
    }

    void OnGUI()
    {
    }

    protected void OnButtonClick(GameObject go)
    {
    }

}
