/*
 * Abstract MonoBehaviour base for the UI components that derive from it.
 */
using UnityEngine;

public abstract class ComponentBase : MonoBehaviour
{
    protected ComponentBase()
    {
    }
}
