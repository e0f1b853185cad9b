/*
 * Fire-stick power-up pickup. When the Player touches it, it attaches itself to the player at a
 * fixed local offset, resets currentTime to the full duration and raises the FireStick power-up
 * event. The DisablePowerUpEvent handler later restores its scale, returns it to the parent
 * recorded in Start and hides it. Touching the MainCamera trigger hides it without collecting it.
 * Start publishes this object through the static Instance property.
 */
using UnityEngine;
using static GameEventManager;

public class FireStick : MonoBehaviour
{
    public float powerupTimeInSeconds =15f;
    private EnemyStats enemy;
    public float currentTime;
    private bool isPlayerCollected;
    Animator enemyAnim;
    private static FireStick _instance;
    public static FireStick Instance
    {
        get
        {
            return _instance;
        }
    }
    PowerupTypes fireStickPowerUp;
    Transform prevTrans;

    public bool HasFireStick()
    {
       return isPlayerCollected;
    }
    private void OnEnable()
    {
        GameEventManager.DisablePowerUpEvent += GameEventManager_DisablePowerUpEvent;
    }
    private void OnDisable()
    {
        GameEventManager.DisablePowerUpEvent -= GameEventManager_DisablePowerUpEvent;
    }

    private void GameEventManager_DisablePowerUpEvent(PowerupTypes powerUpType)
    {
        if(powerUpType == PowerupTypes.FireStick)
        {
            // Attaching with worldPositionStays true may have changed localScale to keep the world
            // size, so it is set back to 1 before returning.
            this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            this.gameObject.transform.SetParent(prevTrans, false);
            this.gameObject.SetActive(false);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Records the original parent before any pickup so the disable handler has somewhere to
        // put the stick back.
        prevTrans = transform.parent;
        _instance = this;
        isPlayerCollected = false;
        currentTime = powerupTimeInSeconds;
    }
  
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
           
            isPlayerCollected = true;
            currentTime = powerupTimeInSeconds;
           // The world pose kept here is replaced at once by the fixed offset on the next line.
           gameObject.transform.SetParent(collision.transform,true);
            this.transform.localPosition = new Vector3(0.57f, 1.35f, 0);
            GameEventManager.TriggerPowerUp(PowerupTypes.FireStick);
        }
        else if (collision.CompareTag("MainCamera"))
        {
            isPlayerCollected = false;
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Resets the collection state and hides the stick, but leaves its parent and scale as they
    /// are.
    /// </summary>
    public void IntializePowerUp()
    {
        isPlayerCollected = false;
        currentTime = powerupTimeInSeconds;
        this.gameObject.SetActive(false);
    }
  
}
