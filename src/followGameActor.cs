/*
 * Copies a target object's position onto this object every frame and destroys this object once the
 * target is unset or destroyed. show and hide toggle the first renderer found on it or its
 * children.
 */
using UnityEngine;

public class followGameActor : MonoBehaviour
{
    public GameObject followGameObject;
    Renderer render;

    void Awake()
    {
        render = gameObject.GetComponentInChildren<Renderer>();
    }

    // Use this for initialization
    void Start()
    {
        // Calling Update here snaps to the target before the first frame renders.
        Update();
    }

    // Update is called once per frame
    void Update()
    {
        if (followGameObject != null)
        {
            gameObject.transform.position = followGameObject.transform.position;
        }
        else 
        {
            Destroy(gameObject);
        }
    }

    public void show()
    {
        render.enabled = true;
    }

    public void hide()
    {
        render.enabled = false;
    }

    public bool isShow()
    {
        return render.enabled;
    }
}
