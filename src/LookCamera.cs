/*
 * Turns an object to follow the main camera each frame. In the default mode it copies the camera's
 * rotation. In lookCameraRevert mode, the camera child dummyNode looks at the object and the
 * object takes that rotation, so it faces along the line from camera to object. Awake throws if
 * Camera.main has no child named dummyNode.
 */
using UnityEngine;

public class LookCamera : MonoBehaviour
{
    public enum MODE {useCameraRotation, lookCameraRevert};
    Camera theCamera;
    GameObject dummyNode;
    public MODE theMode;
    void Awake() {
        theCamera = Camera.main;
        dummyNode = theCamera.transform.Find("dummyNode").gameObject;
    }

    // Use this for initialization
    void Start()
    {
        if (theMode == MODE.lookCameraRevert) {
            //反向看向摄像机
            dummyNode.transform.LookAt(gameObject.transform.position);
            gameObject.transform.rotation = dummyNode.transform.rotation;
        } else {
            gameObject.transform.rotation = theCamera.transform.rotation;
        }
    }
    
    // Update is called once per frame
    void Update() {
        if (theMode == MODE.lookCameraRevert) {
            dummyNode.transform.LookAt(gameObject.transform.position);
            gameObject.transform.rotation = dummyNode.transform.rotation;
        } else {
            gameObject.transform.rotation = theCamera.transform.rotation;
        }
    }
}
