/*
 * Moves the parent object left at a fixed 20 units per second and deactivates that parent once
 * this renderer is seen by no camera.
 */
using UnityEngine;

public class EnemyFearedRun : MonoBehaviour
{
    Vector3 runningDirection;
    public float speed;
    void Start()
    {
        runningDirection = -Vector3.right;
    }
    // Update is called once per frame
    void Update()
    {
        transform.parent.Translate(runningDirection * 20f * Time.deltaTime);
    }

    private void OnBecameInvisible()
    {
        Debug.Log("Am in became Visible");
        transform.parent.gameObject.SetActive(false);
    }
}
