/*
 * Recycles background tiles: a tile tagged BG that enters this trigger jumps forward by twice its
 * scaled collider width.
 */
using UnityEngine;

public class BGSpawner : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == Constants.TAG_BG)
        {
            GameObject bgOneGO = collider.gameObject;
            // Example: a collider width of 10 at scale 2 moves the tile 40 units to the right.
            bgOneGO.transform.position = new Vector3((bgOneGO.transform.position.x + 2 * (bgOneGO.GetComponent<BoxCollider2D>().size.x * bgOneGO.transform.localScale.x)), bgOneGO.transform.position.y, bgOneGO.transform.position.z);
        }
    }
}
