/*
 * Drives the battle camera rig. This object is a pivot that follows the average position of living
 * actors and turns about its vertical axis, and Camera.main sits relative to it. FixedUpdate
 * gathers actors tagged role and enemy. Each Update then runs shake, eases in the saved user
 * offsets, reads drag and pinch input, sets yaw, zoom and height, and moves the pivot. A
 * battle-end mode and a three-step boss-arrival mode, driven by rates from UINormalBattleCenter,
 * override the user view. A short tap that is not over UI triggers the spirit skill.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class GameCamera : MonoBehaviour
{

    [HideInInspector]
    public GameObject nearMonster;
    [HideInInspector]
    public GameObject farMonster;
    /// <summary>
    /// Camera.main's local position captured at Awake. The zoom factor scales it, so 1 means the
    /// original distance.
    /// </summary>
    Vector3 oldLocalPos;
    /// <summary>
    /// Rises by 0.3 per second, so the ease-in of the saved settings takes about 3.3 s. Input
    /// dragging waits until it reaches 1.
    /// </summary>
    float animValue = 0;
    /// <summary>
    /// detalZ is applied as the pivot's yaw in degrees and detalY as the camera's vertical offset.
    /// </summary>
    float detalZ = 0;
    float detalY = 0;
    Vector3 mouseCurPoint;
    Vector3 mouseLastPoint;
    float moveLength;
    bool isMouseDown;
    /// <summary>
    /// Remaining shake time in seconds.
    /// </summary>
    float shakingTime;
    public Vector3 currentPosition;
    /// <summary>
    /// The pivot's z position, copied every Update.
    /// </summary>
    public static float currentZ = 0;

    GameCore _gameCore;

    public bool battleEndCameraAnim;
    public bool bossCommingCameraAnim;
    public const int STEP_ZOOM_IN = 0;
    public const int STEP_ZOOM_FOCUS = 1;
    public const int STEP_ZOOM_OUT = 2;

    public int bossCommingCameraAnimStep;

    public static GameCamera inst;
    private bool isSaved;
	/// <summary>
	/// Registers the static instance. It requires an object tagged CameraWraper that carries a
	/// GameCore.
	/// </summary>
	void Awake()
    {
        inst = this;
        currentZ = 0;
        oldLocalPos = Camera.main.transform.localPosition;
        _gameCore = GameObject.FindWithTag("CameraWraper").GetComponent<GameCore>();
    }

    // Use this for initialization
    void Start()
    {
    }
    public float maxZ = 0;
    public float minZ = 0;
    /// <summary>
    /// Averages the positions of all living tagged actors and records their z range. Example:
    /// actors at z 2 and 6 give a mean z of 4, with minZ 2 and maxZ 6. With none alive, targetPos
    /// stays zero and the sentinels ±99999 remain.
    /// </summary>
    void FixedUpdate()
    {
        maxZ = -99999;
        minZ = 99999;
        GameObject[] gos1 = GameObject.FindGameObjectsWithTag("role");
        GameObject[] gos2 = GameObject.FindGameObjectsWithTag("enemy");
        List<GameObject> gos = new List<GameObject>();
        gos.AddRange(gos1);
        gos.AddRange(gos2);
        targetPos = Vector3.zero;
        int count = 0;
        foreach (GameObject go in gos)
        {
            if (Helper.isActorDead(go))
            {
                continue;
            }
            targetPos += go.transform.position;
            if (go.transform.position.z > maxZ)
            {
                maxZ = go.transform.position.z;
            }
            if (go.transform.position.z < minZ)
            {
                minZ = go.transform.position.z;
            }

            ++count;
        }
        if (count > 0)
        {
            targetPos *= 1f / count;
        }
    }
    Vector3 targetPos = Vector3.zero;
    /// <summary>
    /// X is zeroed, so the pivot follows only height and depth. A zero vector means there are no
    /// actors, and the position is left alone. The normal mode lerps by deltaTime each frame for
    /// smooth following. Boss zoom-in and focus move toward the boss spawn point, and zoom-out
    /// blends from the spawn point back to the actors' mean.
    /// </summary>
    void updatePosition()
    {
        Vector3 v = targetPos;
        v.x = 0;
        if (v != Vector3.zero)
        {
            if (battleEndCameraAnim)
            {
                currentPosition = Vector3.Lerp(currentPosition, _gameCore.lastDeadMonsterPos, Time.deltaTime * 4);
            }
            else if (bossCommingCameraAnim)
            {
                if (bossCommingCameraAnimStep == STEP_ZOOM_IN || bossCommingCameraAnimStep == STEP_ZOOM_FOCUS)
                {
                    currentPosition = Vector3.Lerp(currentPosition,_gameCore.bossBornPos, UINormalBattleCenter.inst.getBossAnimInRate());
                }
                else
                {
                    currentPosition = Vector3.Lerp(_gameCore.bossBornPos,v, UINormalBattleCenter.inst.getBossAnimOutRate());
                }
            }
            else
            {
                currentPosition = Vector3.Lerp(currentPosition, v, Time.deltaTime);
            }
        }
        // The shake offset is added on top and never stored in currentPosition.
        transform.position = currentPosition + _shakeV;
    }
    Vector3 _shakeV = Vector3.zero;
    Vector3 touch2PointV = Vector3.zero;
    /// <summary>
    /// Only a longer shake replaces a running one. The offset restarts at −0.25 on every axis.
    /// </summary>
    public void startShake(float time)
    {
        if (time > shakingTime)
        {
            shakingTime = time;
            _shakeV = Vector3.one * -0.25f;
        }
    }
    float lastUpdateShakeTime;
    /// <summary>
    /// Runs at most once per 0.02 s of game time. Above 0.4 s remaining, the offset flips sign at
    /// full size. After that it flips while shrinking by 0.8, e.g. 0.25 → 0.2 → 0.16 in magnitude.
    /// At zero the offset is cleared.
    /// </summary>
    void updateShake()
	{
        float curT = Time.time;
        if (curT < lastUpdateShakeTime + 0.02f)
        {
            return;
        }
        lastUpdateShakeTime = curT;
        if (_gameCore.isGameOver())
		{
			shakingTime = 0;
		}
		if (shakingTime > 0.4f) {
			shakingTime -= Time.deltaTime;
			_shakeV *= -1.0f;
		} else if(shakingTime > 0) {
			shakingTime -= Time.deltaTime;
            _shakeV *= -0.8f;
        }
		else
		{
			_shakeV = Vector3.zero;
		}
	}

    float detalZoom = 0.8f;
    // Update is called once per frame
    public void Update()
    {
        // Shake runs before updatePosition, so this frame's offset is used. Input runs before the
        // angle update, so drags apply immediately.
        updateShake();
        if (animValue < 1)
        {

            animValue += Time.deltaTime * 0.3f;
            // Eases from 0 toward the saved height and yaw. Zoom jumps straight to its saved
            // value.
            detalY = Mathf.Lerp(0, Session.userSettings.userCameraY, animValue);
            detalZ = Mathf.Lerp(0, Session.userSettings.userCameraZ, animValue);
            detalZoom = Session.userSettings.userCameraZoom;
        }
        handleInput();
        updateCameraAngle();
        updatePosition();
        currentZ = gameObject.transform.position.z;
    }
    /// <summary>
    /// Raycasts every EventSystem raycaster at the mouse position and reports whether anything was
    /// hit. It needs an active EventSystem.
    /// </summary>
    public static bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }
    /// <summary>
    /// A press that is not over UI starts a drag. Dragging changes yaw by 0.1° and height by 0.1
    /// per pixel only after the ease-in and outside the scripted modes. Releasing after at most 150
    /// pixels of total movement counts as a tap.
    /// </summary>
    void handleInput()
    {
        mouseCurPoint = Input.mousePosition;
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
            if (!IsPointerOverUIObject())
            {
                moveLength = 0;
                isMouseDown = true;
                mouseLastPoint = mouseCurPoint;
            }
        }
        if (isMouseDown && animValue >= 1 && !battleEndCameraAnim && !bossCommingCameraAnim)
        {
            if (Input.touchCount >= 2)
            {
                float lastLen = 0;
                if (touch2PointV != Vector3.zero)
                {
                    lastLen = touch2PointV.magnitude;
                }
                touch2PointV = Input.GetTouch(0).position - Input.GetTouch(1).position;
                if (lastLen != 0)
                {
                    // Example: the finger gap shrinks from 300 to 200 pixels, giving +0.1 zoom
                    // (farther away). Spreading the fingers lowers zoom, bringing the camera
                    // closer, and the result is clamped to 0.6–0.9.
                    detalZoom += (lastLen - touch2PointV.magnitude) * 0.001f;
                    detalZoom = Mathf.Clamp(detalZoom, 0.6f, 0.9f);
                }
                // Any two-finger gesture pushes the movement past the tap limit, so releasing it
                // never fires the spirit skill.
                moveLength = 99999;
            }
            moveLength += (mouseCurPoint - mouseLastPoint).magnitude;
            detalZ += (mouseCurPoint.x - mouseLastPoint.x) * 0.1f;
            detalY -= (mouseCurPoint.y - mouseLastPoint.y) * 0.1f;

            detalZ = Mathf.Clamp(detalZ, -94, 5.5f);
            detalY = Mathf.Clamp(detalY, -4, 7.8f);
            mouseLastPoint = mouseCurPoint;
        }
        if ((Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)))
        {
            touch2PointV = Vector3.zero;
            if (isMouseDown && moveLength <= 150 && !_gameCore.bossComing && _gameCore.roleSpirit != null)
            {
                _gameCore.roleSpirit.applySpiritSkill();
            }
            isMouseDown = false;
        }
    }
    float lastDetalZoom = 0;
    float lastCurDetalY = 0;
    float lastCurDetalZ = 0;
    /// <summary>
    /// Chooses zoom, height and yaw, then applies them. Yaw turns the pivot, and the camera's local
    /// position becomes oldLocalPos × zoom plus the height offset, looking at the pivot. The values
    /// used are stored so each scripted lerp starts from what was shown last frame.
    /// </summary>
    void updateCameraAngle()
	{
    

        float curDetalZoom = detalZoom;
        float curDetalY = detalY;
        float curDetaZ = detalZ;
        if (battleEndCameraAnim)
        {
            curDetalZoom = Mathf.Lerp(lastDetalZoom, 0.7f, Time.deltaTime * 4);
            curDetalY = Mathf.Lerp(lastCurDetalY, -4, Time.deltaTime * 4);
            curDetaZ = Mathf.Lerp(lastCurDetalZ, 28.5f, Time.deltaTime * 4);
            // The user's current view is copied into the settings every battle-end frame, but Save
            // runs only once per component because of isSaved.
            Session.userSettings.userCameraY = detalY;
            Session.userSettings.userCameraZ = detalZ;
            Session.userSettings.userCameraZoom = detalZoom;
            if (!isSaved)
            {
                isSaved = true;
                Session.userSettings.Save();
            }
            // play animation
        }
        else if (bossCommingCameraAnim)
        {
            if (bossCommingCameraAnimStep == STEP_ZOOM_IN)
            {
                float v = UINormalBattleCenter.inst.getBossAnimInRate();
                curDetalZoom = Mathf.Lerp(lastDetalZoom, 1.2f, v);
                curDetalY = Mathf.Lerp(lastCurDetalY, 0, v);
                curDetaZ = Mathf.Lerp(lastCurDetalZ, 30, v);
            } else if (bossCommingCameraAnimStep == STEP_ZOOM_FOCUS
                )
            {


                float v = UINormalBattleCenter.inst.getBossAnimFocusRate();
                
                curDetalZoom = Mathf.Lerp(lastDetalZoom, 0.6f, v);
                // Team type 3 gets its own focus framing.
                if (GameData.getInst().battleStatus.currentTeam.teamType == 3)
                {
                    curDetalY = Mathf.Lerp(lastCurDetalY, -2, v);
                    curDetaZ = Mathf.Lerp(lastCurDetalZ, 47, v);
                }
                else
                {
                    curDetalY = Mathf.Lerp(lastCurDetalY, 0, v);
                    curDetaZ = Mathf.Lerp(lastCurDetalZ, 30, v);
                }
                // The focus framing is recorded as the starting point of the zoom-out step.
                recDetalZoom = curDetalZoom;
                recDetalY = curDetalY;
                recDetaZ = curDetaZ;

            } else if (bossCommingCameraAnimStep == STEP_ZOOM_OUT)
            {
                float v = UINormalBattleCenter.inst.getBossAnimOutRate();
                // Zoom-out blends from the recorded focus back to the user's own values.
                curDetalZoom = Mathf.Lerp(recDetalZoom, detalZoom, v);
                curDetalY = Mathf.Lerp(recDetalY, detalY, v);
                curDetaZ = Mathf.Lerp(recDetaZ, detalZ, v);
            }
        }
        gameObject.transform.localEulerAngles = new Vector3(0, curDetaZ, 0);

        Vector3 v2 = oldLocalPos;
        v2 *= curDetalZoom;
        Camera.main.transform.localPosition = v2 + Vector3.up * curDetalY;
        Camera.main.transform.LookAt(gameObject.transform.position);
        lastDetalZoom = curDetalZoom;
        lastCurDetalY = curDetalY;
        lastCurDetalZ = curDetaZ;
	}

    /// <summary>
    /// Filled only during the focus step. If zoom-out starts without focus having run, they remain
    /// 0.
    /// </summary>
    float recDetalZoom = 0;
    float recDetalY = 0;
    float recDetaZ = 0;
}
