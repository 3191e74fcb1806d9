/*
 * Returning false makes raycasts miss this graphic, so pointer events pass beneath it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GUIRayIgnore : MonoBehaviour, ICanvasRaycastFilter {

    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) {

        return false;
    }

}
