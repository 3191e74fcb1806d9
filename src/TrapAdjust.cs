/*
 * Holds per-trap settings as inspector fields and, when pullToCamera is positive, each frame
 * places pullObj that many units from this object toward the main camera.
 */
using UnityEngine;
using System;

public class TrapAdjust : MonoBehaviour
{
    public enum SOFT_DEAD { NONE, COLOR, FLASH, MOVE_DOWN};
    public enum POSITION { defaultPos, centerA, shootPointA};
    /// <summary>
    /// SET equals DEFAULT, so both have value 0 and cannot be told apart; NONE in MULTI_POINT_TYPE
    /// likewise equals DEFAULT.
    /// </summary>
    public enum START_POSTION_TYPE { DEFAULT, RANDOM_IN_STARTDIS, SET = DEFAULT };
    public enum MULTI_POINT_TYPE {DEFAULT, TYPE1, TYPE2, NONE = DEFAULT};
    public enum MOVE_TYPE { RANDOM, QUINOX, QUINOX2 };
    public float startDis;
    public POSITION position;
    public START_POSTION_TYPE startPostionType;
    public float dirDiff;
    public MOVE_TYPE moveType;
    public MULTI_POINT_TYPE multiPointType;
    public SOFT_DEAD modelSoftDead;
    public SOFT_DEAD particalSoftDead;
    public bool forceRemoveBuffWhenDead;
    public bool onlyTriggerOnce;
    public bool hitOnceDead;
    public bool ignoreGoOutsize;
    public bool isFollow;
    public ParticleSystem[] rotaParticle;

    public float pullToCamera;
    public GameObject pullObj;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // With pullToCamera 2, pullObj ends up 2 units along the line from this object to the
        // camera; pullObj must be assigned and a main camera must exist.
        if (pullToCamera > 0)
        {
            Vector3 pos = transform.position;
            Camera camera = Camera.main;
            Vector3 delta = camera.transform.position - pos;
            delta.Normalize();
            delta *= pullToCamera;
            pos += delta;
            pullObj.transform.position = pos;
        }
	}
}
