/*
 * Model exposing settable Unity object data and a float cell size, and filling a target component
 * of type C.
 */
using UnityEngine;

public interface ScrollModel<C>
{
    UnityEngine.Object AttachedData { get; set; }

    float CellSize();

    void populateComponent(C targetComponent);
}
