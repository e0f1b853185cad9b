/*
 * Keeps the camera 5 units ahead of a target's x, at y 0 and z −10, updating in LateUpdate so that
 * it follows after the target has moved that frame.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    Transform target;
    Vector3 offset;
    Vector3 targetCamPos;

    [Range(4f, 5f)]
    public float zoomRange;
    public float zoomSpeed;
    private float velocity;
    public float smoothTime = 0.1f;
    private Camera cam;


    // Use this for initialization
    void Start()
    {
        // If no object is tagged Player at start, target stays null and the camera holds still
        // until SetTarget is called.
        if (GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER))
        {
            target = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER).transform;
            offset = transform.position - target.position;
        }
        cam = gameObject.GetComponent<Camera>();
    }

    void LateUpdate()
    {

        if (target != null)
        {
            transform.position = new Vector3(target.position.x + 5f, 0, -10f);
        }
    }

    public void SetTarget(Transform newTarget)
    {
        target = newTarget;
        offset = transform.position - target.position;
    }
}
