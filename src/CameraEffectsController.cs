/*
 * Positions a camera, or another chosen object, each frame from a follow target, a fixed offset, a
 * depth derived from the wanted view width, and a random shake. Effects register timed
 * FloatLerpToken values into separate lists. LateUpdate first drops completed tokens, then folds
 * each list into one value (averaged for width, summed for shake), and only then moves the object,
 * so the depth and shake it applies come from the same frame. Callers keep the returned token to
 * end a width or time-scale effect early.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CameraEffectsController : MonoBehaviour
{
    public bool fixedY;
    public GameObject Target { get; set; }
    public Vector3 Offset { get; set; }
    public float DefaultWidth { get; set; }
    private float Depth { get; set; }
    public float shakeSpeed = 49f;
    public Camera mainCamera;
    public GameObject movingGameObject;

    private LerpUtility shakeLerpUtility;
    private Vector3 shakeOffset;

    private List<FloatLerpToken> shakeIntensityModifyingTokens = new List<FloatLerpToken>();
    private List<FloatLerpToken> timeScaleModifyingTokens = new List<FloatLerpToken>();
    private List<FloatLerpToken> widthModifyingTokens = new List<FloatLerpToken>();
    private List<FloatLerpToken> removingTokens = new List<FloatLerpToken>();

    private float cachedShakeIntensity;
    private float cachedTimeScaleMultiplier;
    private float cachedWidth;

    private Transform movingTransform;
    private RectTransform rectMovingTransform;

    private void Awake()
    {
        shakeLerpUtility = new LerpUtility();
        // With nothing assigned, the main camera is both the view and the moved object; a
        // RectTransform is moved through its anchored position instead of its world position.
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }

        if (movingGameObject == null)
        {
            movingGameObject = mainCamera.gameObject;
        }

        if (movingGameObject.transform is RectTransform)
        {
            rectMovingTransform = movingGameObject.transform as RectTransform;
        }
        else
        {
            movingTransform = movingGameObject.transform;
        }
    }

    private void LateUpdate()
    {
        UpdateTokens(shakeIntensityModifyingTokens);
        UpdateTokens(timeScaleModifyingTokens);
        UpdateTokens(widthModifyingTokens);

        CalculateTimeScale();
        CalculateCameraWidth();
        CalculateShakeIntensity();

        UpdateShakeOffset();
        UpdateCameraPosition();
    }

    private void UpdateTokens(List<FloatLerpToken> tokens)
    {
        // Completed tokens are gathered first and removed afterwards so the list is not changed
        // while it is indexed; removingTokens is shared and cleared after each list.
        if (tokens.Count == 0) return;

        for (int i = 0; i < tokens.Count; i++)
        {
            if (tokens[i].Completed)
            {
                removingTokens.Add(tokens[i]);
            }
        }

        if (removingTokens.Count == 0) return;

        for (int i = 0; i < removingTokens.Count; i++)
        {
            tokens.Remove(removingTokens[i]);
        }

        removingTokens.Clear();
    }

    private void CalculateTimeScale()
    {
        float newTimeScaleMultiplier = 1 + AverageTokenValue(timeScaleModifyingTokens);
    }

    private void CalculateCameraWidth()
    {
        float newWidth = DefaultWidth + AverageTokenValue(widthModifyingTokens);

        // Depth is recomputed only when the width value changes.
        if (newWidth != cachedWidth)
        {
            Depth = DepthForWidth(newWidth);
            cachedWidth = newWidth;
        }
    }

    private void CalculateShakeIntensity()
    {
        float newShakeIntensity = 0;
        for (int i = 0; i < shakeIntensityModifyingTokens.Count; i++)
        {
            newShakeIntensity += shakeIntensityModifyingTokens[i].Value;
        }
        cachedShakeIntensity = newShakeIntensity;
    }

    private void UpdateShakeOffset()
    {
        if (cachedShakeIntensity <= 0)
        {
            shakeOffset = Vector3.zero;
            return;
        }

        // A new shake leg starts only when the previous one has finished. It runs from the current
        // offset to a random point inside a circle whose radius is the summed intensity. Its
        // duration is distance divided by shakeSpeed, which keeps the speed constant: a leg of
        // 0.98 units at 49 takes 0.02 seconds.
        if (shakeLerpUtility.Completed)
        {
            Vector3 start = shakeLerpUtility.Value;
            Vector2 result = (UnityEngine.Random.insideUnitCircle) * cachedShakeIntensity;
            Vector3 end = new Vector3(result.x, result.y, 0);

            float time = (end - start).magnitude / shakeSpeed;
            shakeLerpUtility.Reset(time, start, end);
        }

        shakeOffset = shakeLerpUtility.Value;
    }

    private void UpdateCameraPosition()
    {
        // Without a target, x and y stay at zero, and with fixedY set, y stays at zero; Offset and
        // the shake are added in every case.
        Vector3 newPosition = Vector3.zero;

        newPosition.z = Depth;

        if (Target != null)
        {
            Vector3 position = Target.transform.position;
            newPosition.x = position.x;
            if (!fixedY)
            {
                newPosition.y = Target.transform.position.y;
            }
        }

        MovingPosition = newPosition + Offset + shakeOffset;
    }


    private Vector3 MovingPosition
    {
        get
        {
            if (movingTransform != null)
                return movingTransform.position;

            return rectMovingTransform.anchoredPosition3D;
        }
        set
        {
            if (movingTransform != null)
                movingTransform.position = value;
            else
                rectMovingTransform.anchoredPosition3D = value;
        }
    }

    public FloatLerpToken RegisterShakeIntensity(EffectData data)
    {
        return RegisterData(data, 0, shakeIntensityModifyingTokens);
    }

    public FloatLerpToken RegisterWidth(EffectData data)
    {
        return RegisterData(data, DefaultWidth, widthModifyingTokens);
    }

    public FloatLerpToken RegisterTimeScaleMultiplier(EffectData data)
    {
        return RegisterData(data, 1f, timeScaleModifyingTokens);
    }

    /// <summary>
    /// Tokens store the value relative to the neutral level, so the average can be added back to
    /// it: with DefaultWidth 10, widths 14 and 12 are stored as 4 and 2; if both read fully, the
    /// average of 3 gives a width of 13.
    /// </summary>
    private FloatLerpToken RegisterData(EffectData data, float valueOffset, List<FloatLerpToken> tokens)
    {
        if (data == null) return null;
        var fl = new FloatLerpToken(data.value - valueOffset, data.flatDuration, data.beginDuration, data.endDuration, data.forceEndDuration);
        tokens.Add(fl);
        return fl;
    }

    public void RemoveWidthToken(FloatLerpToken token)
    {
        RemoveToken(token, widthModifyingTokens);
    }

    public void RemoveTimeScaleToken(FloatLerpToken token)
    {
        RemoveToken(token, timeScaleModifyingTokens);
    }

    /// <summary>
    /// Only tokens in the given list are accepted. ForceRemoval leaves the entry in place, and
    /// UpdateTokens drops it once it reports Completed.
    /// </summary>
    private void RemoveToken(FloatLerpToken token, List<FloatLerpToken> tokens)
    {
        if (token == null ||
            !tokens.Contains(token))
        {
            Debug.LogWarning("CameraEffectsController.RemoveToken: Unregistering null token or token doesn't exist in array");
            return;
        }
        token.ForceRemoval();
    }

    private float AverageTokenValue(List<FloatLerpToken> tokens)
    {
        float result = 0;
        if (tokens.Count > 0)
        {
            for (int i = 0; i < tokens.Count; i++)
            {
                result += tokens[i].Value;
            }
            result /= tokens.Count;
        }

        return result;
    }

    /// <summary>
    /// Solves for the distance at which the horizontal view equals width, using the vertical field
    /// of view times the aspect: at 60 degrees and aspect 2 the divisor is 2 × 2 × tan 30° ≈ 2.31,
    /// so width 10 gives a depth of about -4.33. The negative sign puts the object on the negative
    /// z side of the z = 0 plane.
    /// </summary>
    private float DepthForWidth(float width)
    {
        float aspect = mainCamera.aspect;
        float adjustedFieldOfView = mainCamera.fieldOfView * Mathf.Deg2Rad;
        float adjustedWidth = width;
        float viewHeightAtPlane = 2 * aspect * Mathf.Tan(adjustedFieldOfView / 2);
        return -adjustedWidth / viewHeightAtPlane;
    }
}
