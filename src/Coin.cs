/*
 * Handles a pickup collected by contact, which switches off its parent object. The player and the
 * Bhageera collector raise a meat event, with an amount set by this object's tag, or a coin event,
 * and play a sound when GameData.IsSoundOn. The Baloo collector always counts a coin and reads the
 * sound setting from PlayerPrefs instead. A magnet collider starts CoinMove, which pulls the coin
 * toward the magnet's parent before counting it. Touching the camera collider hides the pickup
 * without counting it.
 */
using System.Collections;
using UnityEngine;

public class Coin : MonoBehaviour
{
    public Sprite[] collectedFrames;

    private CoinState m_eCurrentState;
    private CoinState m_ePrevState;
    private Transform gameHero;
    private SpriteRenderer _renderer;
    private bool isCollided;
    public GameObject collected;

    private int frameNum = 0;
    private float framesPerSecond = 10f;

    WaitForSeconds rotateWait = new WaitForSeconds(0.06f);
    WaitForSeconds collectWait = new WaitForSeconds(0.03f);
    /// <summary>
    /// Created once, so CoinMove does not allocate a new wait each time.
    /// </summary>
    WaitForSeconds coinmoveWait = new WaitForSeconds(0.05f);

    /// <summary>
    /// Runs on every re-enable, so a reused coin starts again uncollided.
    /// </summary>
    private void OnEnable()
    {
        _renderer = transform.GetComponent<SpriteRenderer>();
        isCollided = false;
    }

    void Start()
    {
        _renderer = transform.GetComponent<SpriteRenderer>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(Constants.TAG_PLAYER))
        {
            isCollided = true;
            Collect();
            // The meat tags map to amounts: Meat gives 1, Meat1 gives 2, and both Meat2 and Meat3
            // give 3; any other tag gives one coin event.
            if (transform.tag == Constants.TAG_MEAT)
            {
                GameEventManager.TriggerMeatEvent(1);
            }
            else if (transform.tag == Constants.TAG_MEAT1)
            {
                GameEventManager.TriggerMeatEvent(2);
            }
            else if (transform.tag == Constants.TAG_MEAT2)
            {
                GameEventManager.TriggerMeatEvent(3);
            }
            else if (transform.tag == Constants.TAG_MEAT3)
            {
                GameEventManager.TriggerMeatEvent(3);
            }
            else
            {
                GameEventManager.TriggerCollectCoin();
            }
            if (GameData.IsSoundOn)
            {
                AudioManager.instance.PlayOneShot("coin");
            }
        }
        else if (other.gameObject.CompareTag(Constants.TAG_BhageeraFruitCollect))
        {
            isCollided = true;
            Collect();
            if (transform.tag == Constants.TAG_MEAT)
            {
                GameEventManager.TriggerMeatEvent(1);
            }
            else if (transform.tag == Constants.TAG_MEAT1)
            {
                GameEventManager.TriggerMeatEvent(2);
            }
            else if (transform.tag == Constants.TAG_MEAT2)
            {
                GameEventManager.TriggerMeatEvent(3);
            }
            else if (transform.tag == Constants.TAG_MEAT3)
            {
                GameEventManager.TriggerMeatEvent(3);
            }
            else
            {
                GameEventManager.TriggerCollectCoin();
            }
            if (GameData.IsSoundOn)
            {
                AudioManager.instance.PlayOneShot("coin");
            }
        }
        else if (other.gameObject.CompareTag("BalooFriutCollect"))
        {
            isCollided = true;
            Collect();
            GameEventManager.TriggerCollectCoin();
            // A missing sound key reads as 1, so sound plays unless it was saved as off.
            if (PlayerPrefs.GetInt(Constants.IS_SOUND, 1) == 1)
            {
                AudioManager.instance.PlayOneShot("coin");
            }
        }
        else if (other.gameObject.CompareTag(Constants.TAG_MagnetCollider))
        {
            // The magnet collider is a child, so the pull aims at its parent's position.
            gameHero = other.transform.parent;
            StartCoroutine(CoinMove());
        }
        else if (other.gameObject.CompareTag(Constants.TAG_CAMERA))
        {
            gameObject.transform.parent.gameObject.SetActive(false);
        }
    }

    private void Collect()
    {
        Hide();
    }

    /// <summary>
    /// Switches off the parent rather than this object, so the coin needs a parent. Deactivating
    /// the parent also stops a running CoinMove, so a coin the player catches mid-pull is not
    /// counted again by CoinMove.
    /// </summary>
    private void Hide()
    {
        gameObject.transform.parent.gameObject.SetActive(false);

    }

    public void DestroyCollectedAnim()
    {
    }

    IEnumerator CoinMove()
    {
        // t grows by twice deltaTime each frame and also serves as the lerp fraction, so each step
        // covers a growing share of the gap. At 60 fps, t reaches 0.3 after about 9 frames,
        // roughly 0.15 seconds.
        float t = 0;
        while (t < 0.3f)
        {
            t += (Time.deltaTime / 0.5f);
            transform.position = Vector3.Lerp(transform.position, gameHero.position, t);
            yield return null;
        }
        GameEventManager.TriggerCollectCoin();
        if (PlayerPrefs.GetInt(Constants.IS_SOUND, 1) == 1)
        {
            transform.GetComponent<AudioSource>().Play();
        }
        yield return coinmoveWait;
        gameObject.SetActive(false);
    }
}
