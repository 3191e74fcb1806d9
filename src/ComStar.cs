/*
 * One star icon that shows as filled or empty, or is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComStar : ComponentBase
{
    const string STAR_NORMAL = "icon_star";
    const string STAR_EMPTY = "icon_star_empty";
    public Image icon;

    private Color _normal = Color.white;
    private Color _gray = new Color(0.2f, 0.2f, 0.2f, 1);
    // Use this for initialization
    void Start ()
	{
	}
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        
    }

    public void show(bool isFull)
    {
        // Swaps the sprite and reactivates the icon, so show also undoes an earlier hide.
        if (isFull)
        {
            IconMgr.setIconInImage(this.icon, STAR_NORMAL, true, true);
        }
        else
        {
            IconMgr.setIconInImage(this.icon, STAR_EMPTY, true, true);
        }
        this.icon.gameObject.SetActive(true);
    }

    public void hide()
    {
        this.icon.gameObject.SetActive(false);
    }
}
