/*
 * Holds inspector-assigned references to an actor's shoot point and both hands.
 */
using UnityEngine;

public class RefHelper : MonoBehaviour {

    public GameObject shootPoint;
    public GameObject leftHand;
    public GameObject rightHand;
}
