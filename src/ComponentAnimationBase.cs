/*
 * Base for components with timed show and hide. Both methods do nothing unless overridden.
 */
using UnityEngine;

public abstract class ComponentAnimationBase : ComponentBase
{
    public virtual void show(float duration)
    {

    }
    public virtual void hide(float duration)
    {

    }

}
