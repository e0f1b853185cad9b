/*
 * A pickup that, on touching the player, raises a collection event carrying its own tag and hides
 * itself; touching the camera collider only hides it.
 */
using UnityEngine;

public class Collectibles : MonoBehaviour
{

    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(Constants.TAG_PLAYER))
        {
            GameEventManager.TriggerCollectionOfItem(transform.tag);
            gameObject.SetActive(false);
        }
        else if (other.gameObject.CompareTag(Constants.TAG_CAMERA))
        {
            gameObject.SetActive(false);
        }
    }

}
