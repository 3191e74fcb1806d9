/*
 * One tab of a tab bar with an optional hint badge. Selecting a tab disables its button, sets the
 * label colour and moves it to a rest position; an unselected tab sits offsetY above it. Start
 * records the rest position and reapplies the selection state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  using unity tabbar
/// </summary>
public class ComTabButton : ComponentBase
{
    public GameObject tabButton;

	public Image skin;

    public Text label;

    public object data;

    public Image hintImg;

    public Text hintTxt;

    #region internal data
    private bool _isSelected = false;
    private bool _showHint = false;
    /// <summary>
    /// Both colours are white, so selection does not visibly change the label colour.
    /// </summary>
    private Color NORMAL_COLOR = Color.white;
    private Color SELECTED_COLOR = Color.white;

    private Vector3 _localPosition = new Vector3();
    private float _offsetY = 0f;
    #endregion

    // Use this for initialization
    void Start ()
    {
        // A hint shown before Start stays visible; otherwise the badge starts hidden.
        if (!_showHint)
        {
            hideHint();
        }
        // Rest position is the editor position moved down 7 units; e.g. editor y 100 with offsetY
        // 10 gives y 93 when selected and 103 when not.
        _localPosition = tabButton.transform.localPosition;
        _localPosition.y -= 7;
        // Until Start, _localPosition is zero, so setting selected earlier moves the tab near the
        // origin; this reapplies the state with the real position.
        this.selected = _isSelected;
    }
	
	// Update is called once per frame
	void Update ()
	{
	}

    void OnGUI()
    {
        
    }

    public void showHint(string hint)
    {
        _showHint = true;
        hintImg.gameObject.SetActive(true);
        hintTxt.gameObject.SetActive(true);
        hintTxt.text = hint;
    }

    public void hideHint()
    {
        _showHint = false;
        hintImg.gameObject.SetActive(false);
        hintTxt.gameObject.SetActive(false);
    }

    public bool selected
    {
        get
        {
            return _isSelected;
        }

        set
        {
            _isSelected = value;
            ViewMgr.setButtonEnabled(tabButton.GetComponent<Button>(), !_isSelected);
            if (_isSelected)
            {
                label.color = SELECTED_COLOR;
                tabButton.transform.localPosition = new Vector3(_localPosition.x, _localPosition.y, _localPosition.z);
            }
            else
            {
                label.color = NORMAL_COLOR;
                tabButton.transform.localPosition = new Vector3(_localPosition.x, _localPosition.y + _offsetY, _localPosition.z);
            }
        }
    }

    public float offsetY
    {
        get
        {
            return _offsetY;
        }
        // Changing offsetY does not move the tab until selected is assigned again.
        set
        {
            _offsetY = value;
        }
    }
}
