/*
 * Loads the UINormalBattleCenterTop asset and runs only the base creation step; it binds no
 * widgets and exposes no fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUINormalBattleCenterTopView : ViewBase
{

    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UINormalBattleCenterTop");
    }

    protected override void OnCreated()
    {
        base.OnCreated();
        Transform xform = this.transform;
        if (xform == ViewMgr.root.transform)
            return;
    }

}
