/*
 * Holds inspector references to a platform's left, middle and right pieces.
 */
using UnityEngine;

public class Platform : MonoBehaviour {
    public GameObject leftPlatform;
    public GameObject midPlatform;
    public GameObject rightPlatform;
}
