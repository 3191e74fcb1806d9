/*
 * Swaps a dropdown's arrow sprite every frame. While a child named Dropdown List exists,
 * btn_list_up is shown; otherwise btn_list is shown. The Arrow image is looked up once, on first
 * need, and a sprite is loaded only when the current sprite name differs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComDropDownArrow : ComponentBase
{

    private Image _arrow;

    public ComDropDownArrow()
    {
    }

    public void Update()
    {
        this.initArrow();
        if (_arrow == null)
        {
            return;
        }
        Transform list = this.transform.Find("Dropdown List");
        if (list != null)
        {
            if (_arrow.sprite.name != "btn_list_up")
            {
                _arrow.sprite = ResManager.instance.loadAsset<Sprite>("btn_list_up");
            }
        }
        else
        {
            if (_arrow.sprite.name != "btn_list")
            {
                _arrow.sprite = ResManager.instance.loadAsset<Sprite>("btn_list");
            }
        }
    }

    private void initArrow()
    {
        if (_arrow == null)
        {
            _arrow = this.transform.Find("Arrow").gameObject.GetComponent<Image>();
        }
    }
}
