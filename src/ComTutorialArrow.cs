/*
 * Shows a tutorial arrow. init stores the target and the parent, and shows the down arrow for
 * position 1 or the up arrow for position 2. Start then places the arrow against the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComTutorialArrow : ComponentBase
{
    public GameObject arrowUp;
    public GameObject arrowDown;

    private GameObject _target;

    private GameObject _parent;

    private int _position;

    public void init(GameObject parent, GameObject target, int position)
    {
        _parent = parent;
        _target = target;
        _position = position;
        // Any other position code leaves both arrows as they are.
        if (_position == 1)
        {
            arrowDown.gameObject.SetActive(true);
            arrowUp.gameObject.SetActive(false);
        }
        else if (_position == 2)
        {
            arrowDown.gameObject.SetActive(false);
            arrowUp.gameObject.SetActive(true);
        }
    }

    void Start()
    {
        ComTip.setPosition(_target, base.gameObject, _parent, _position, 0);
    }
}
