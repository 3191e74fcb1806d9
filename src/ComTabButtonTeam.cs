/*
 * Team tab that shows a focus overlay and disables its own Button while selected. Awake clears the
 * selection so the overlay starts hidden; the Button must sit on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  using unity tabbar
/// </summary>
public class ComTabButtonTeam : ComponentBase
{
	public Image skin;

    public Image focusSkin;

    public Text label;

    public object data;
    #region internal data
    private bool _isSelected = false;
    #endregion

    // Use this for initialization
    void Awake ()
    {
	    this.selected = false;
    }

    void Start()
    {
    }
	
	// Update is called once per frame
	void Update ()
	{
	}

    void OnGUI()
    {
        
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
            ViewMgr.setButtonEnabled(this.gameObject.GetComponent<Button>(), !_isSelected);
            focusSkin.gameObject.SetActive(_isSelected);
        }
    }
}
