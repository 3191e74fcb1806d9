using UnityEngine;

/// <summary>
/// Base for behaviours that stop their own coroutines when they go away (see DialogController).
/// </summary>
public class SafeMonoBehaviour : MonoBehaviour
{
}
