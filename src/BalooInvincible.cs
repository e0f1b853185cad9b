/*
 * While this trigger is active, each object tagged Moving that it touches is hidden and replaced
 * by a pooled poof particle effect. Touching a coin only plays a sound, and only when sound is on.
 */
using UnityEngine;

public class BalooInvincible : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("OnTriggerEnter2D", 0f, 0f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == Constants.TAG_MOVING)
        {
            // The pooled effect is activated, placed at the obstacle and replayed before the
            // obstacle is switched off.
            GameObject smallPoofEffect = PoolManager.Instance.GetPoolObjectByName("SmallPoofFX");
            smallPoofEffect.SetActive(true);
            smallPoofEffect.transform.position = collision.transform.position;
            smallPoofEffect.GetComponent<ParticleSystem>().Play();
            collision.gameObject.SetActive(false);
        }
        else if (collision.tag == Constants.TAG_COIN && GameData.IsSoundOn)
        {
            AudioManager.instance.Play("coin");
        }
    }
}
