/*
 * Fog and light settings on a ground prefab, read by BackgroundController.
 */
using UnityEngine;

public class GroundConfig : MonoBehaviour
{
    public bool needFog;
    public Color fogColor;
    public float fogStart;
    public float fogEnd;
    public Color lightAmbientColor;
    public Color lightColor;
}
