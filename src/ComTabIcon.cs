/*
 * Tab icon that shows or hides a sprite in iconImg.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  using unity tabbar
/// </summary>
[RequireComponent(typeof(Image))]
public class ComTabIcon : ComponentBase
{
	public Image iconImg;

    #region internal data
    private bool _isSelected = false;
    #endregion

    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
	{
	}

    void OnGUI()
    {
        
    }

    public void showIcon(string icon)
    {
        IconMgr.setIconInImage(iconImg, icon, false, true);
        iconImg.gameObject.SetActive(true);
    }

    public void hideIcon()
    {
        iconImg.gameObject.SetActive(false);
    }

    public bool selected
    {
        get
        {
            return _isSelected;
        }

        // Only stores the flag; it changes nothing on screen.
        set
        {
            _isSelected = value;
        }
    }
}
