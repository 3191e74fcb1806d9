/*
 * Top-right battle HUD view whose click handler, start hook and per-frame update are empty, adding
 * no behaviour to its base view.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class UINormalBattleRightTop : BaseUINormalBattleRightTopView {


    protected override void OnButtonClick(GameObject go)
    {

    }

    private void updateView() {

    }

    protected override void OnStarted()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
