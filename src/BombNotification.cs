/*
 * Shows a warning marker that keeps a lead of 12 units over the player's travelled distance,
 * blinks between two sprites and hides itself after a short run; SetPosition starts each run.
 */
using UnityEngine;

public class BombNotification : MonoBehaviour
{

    private SpriteRenderer spriterender;
    float timer = 0f;
    public Sprite onSprite, offSprite;

    // Use this for initialization
    void Start()
    {
        spriterender = GetComponent<SpriteRenderer>();
        InvokeRepeating("BlinkEffect", 0.1f, 0.5f);
    }

    private void OnEnable()
    {
        timer = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(PlayerController.distanceTraveled + 12, transform.position.y, 0);
    }

    void BlinkEffect()
    {
        spriterender.sprite = (spriterender.sprite == onSprite) ? offSprite : onSprite;
        // The timer climbs 0.5 per blink, so it first exceeds 2 at 2.5, on the fifth blink, about
        // 2.6 seconds after the first.
        timer += 0.5f;
        if (timer > 2)
        {
            gameObject.SetActive(false);
        }
    }

    public void SetPosition(float posY)
    {
        transform.position = new Vector3(PlayerController.distanceTraveled + 12, posY, transform.position.z);
        gameObject.SetActive(true);
    }
}
