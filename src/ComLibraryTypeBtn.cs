/*
 * Acts as a two-state tab button. The selected setter swaps the normal and selected skins and
 * disables the button while it is selected. Start reapplies the stored state so the skins match it
 * from the first frame.
 */
using UnityEngine;

public class ComLibraryTypeBtn : ComponentBase
{
    public UnityEngine.UI.Button button;
    public UnityEngine.UI.Image normalSkin;
    public UnityEngine.UI.Image selectedSkin;
    public UnityEngine.UI.Image typeIcon;

    public bool selected
    {
        get { return _isSelected; }
        set
        {
            _isSelected = value;
            // A selected button is disabled, so only unselected ones can be pressed.
            ViewMgr.setButtonEnabled(button, !_isSelected);
            if (_isSelected)
            {
                normalSkin.gameObject.SetActive(false);
                selectedSkin.gameObject.SetActive(true);
            }
            else
            {
                normalSkin.gameObject.SetActive(true);
                selectedSkin.gameObject.SetActive(false);
            }
        }
    }


    public string data;

    bool _isSelected = false;
    bool _showHint = false;
    Vector3 _localPosition;

    void Start()
    {
        selected = _isSelected;
    }
    void Update()
    {
    }
    void OnGUI()
    {
    }

}
