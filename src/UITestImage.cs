using UnityEngine;

public class UITestImage : MonoBehaviour {

    // Use this for initialization
    void Start() {
        // Opens the sprite test screen at start.
        ViewMgr.Open<UISpriteTest>();
    }

}
