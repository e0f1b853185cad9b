/*
 * Glides its parent object toward the world point of the object tagged "Collecter" while move is
 * true, and switches itself off when it touches that collector.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class CoinCollectSystem : MonoBehaviour
{
    public Transform target;
    public bool move;
    Camera mainCamera;
    Vector3 worldPosition;

    public float smoothTime = 0.1f;
    private Vector3 velocity = Vector3.zero;

    void Start()
    {
        mainCamera = Camera.main;
        target = GameObject.FindGameObjectWithTag("Collecter").transform;
        // The target is computed once, from the collector's local position through the main
        // camera, and z is zeroed for the 2D plane, so later moves of the collector are not
        // followed.
        worldPosition = mainCamera.ScreenToWorldPoint(target.localPosition);
        worldPosition.z = 0;
        Debug.Log(worldPosition);

    }

    void Update()
    {
        if (move)
        {
            Debug.Log(this.transform.parent.position);
            transform.parent.position = Vector3.SmoothDamp(transform.parent.position, worldPosition, ref velocity, smoothTime);
            Debug.Log(this.transform.parent.position);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Debug.Log("In System");
        }
        else if (collision.CompareTag("Collecter"))
        {
            move = false;
            gameObject.SetActive(false);
        }

    }
}
