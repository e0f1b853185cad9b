/*
 * When the player or the BhageeraFruitCollect trigger touches the coin, it marks itself collected,
 * plays a pooled magic_ring_03 particle effect at its position and raises the collected event.
 */
using UnityEngine;

public class SpecialCoinForUnlock : MonoBehaviour
{
    public bool isCollected;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("BhageeraFruitCollect"))
        {
            isCollected = true;
          
            var go= PoolManager.Instance.GetPoolObjectByName("magic_ring_03");
            go.SetActive(true);
            go.transform.position = this.transform.position;
            go.GetComponent<ParticleSystem>().Play();
            GameEventManager.TriggerCollectedSpecialItem();

        }
    }
}
