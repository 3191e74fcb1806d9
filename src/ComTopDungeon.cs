using PB;
using UnityEngine;
using UnityEngine.UI;

public class ComTopDungeon : ComponentBase
{
	private ComResourceEntry _entryDiamond;

    private Text availableTxt;
	// Use this for initialization
	void Start () {

	    // This bar holds only a diamond entry, added under this transform.
	    _entryDiamond = ViewMgr.addComponentToContainer<ComResourceEntry>(this.transform);
        _entryDiamond.setResource(PropertyPid.Ptid_CHARGE_DIAMOND);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

    void OnGUI()
    {
        
    }

    protected void OnButtonClick(GameObject go)
    {
    }
}
