/*
 * Destroys its GameObject one second after each time it is enabled.
 */
using UnityEngine;

public class CollectedAnimDestroy : MonoBehaviour
{

    void OnEnable()
    {
        Invoke("DestroyEntity", 1.0f);
    }
    public void DestroyEntity()
    {
        Destroy(gameObject);
    }
}
