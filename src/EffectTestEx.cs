using UnityEngine;

/// <summary>
/// Reports its own destruction to EffectTest so the on-screen live count stays accurate.
/// </summary>
public class EffectTestEx : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        EffectTest.markDestory();
    }
}
