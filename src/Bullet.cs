/*
 * Moves a projectile along its own right axis and switches it off once it leaves the right edge of
 * the camera view or hits a target. Outside the tutorial, a hit on an object tagged Kill adds one
 * to the stored kill count, raises a collection event, starts the obstacle's death animation and
 * clears the BloodArrow type. In the tutorial, only Moving objects are handled. Activation goes
 * through SetState, which OnEnable and OnDisable also call.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{

    private BulletState m_eCurrentState;
    private BulletState m_ePrevState;

    public GameManager distCoveredText1;
    public GameManager distCoveredtext;

    public PlayerController Player;
    public GameObject EnemyDeathEffect;
    public float bulletSpeed = 5f;

    private Vector3 movingDirection = Vector3.zero;

    void OnEnable()
    {
        SetState(BulletState.Active);
    }

    void OnDisable()
    {
        SetState(BulletState.InActive);
    }





    // Use this for initialization
    void Start()
    {
        movingDirection = Vector3.right;
        Player = GameObject.Find("PlayerWithGun").GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Translate uses local space by default, so a rotated bullet flies along its own right;
        // the rotation is zeroed on deactivation.
        transform.Translate(Vector3.right * bulletSpeed * Time.deltaTime);

        // A viewport x above 1 lies right of the visible screen.
        if (Camera.main.WorldToViewportPoint(transform.position).x > 1)
        {
            SetState(BulletState.InActive);
        }
    }

    void SetState(BulletState newState)
    {
        // Acting only on a real change means the OnDisable call caused by its own SetActive(false)
        // does nothing more.
        if (newState != m_eCurrentState)
        {
            m_ePrevState = m_eCurrentState;
            m_eCurrentState = newState;
            StateChange();
        }
    }

    void StateChange()
    {
        switch (m_eCurrentState)
        {
            case BulletState.Active:
                {
                    gameObject.SetActive(true);
                    break;
                }
            case BulletState.InActive:
                {
                    gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0);
                    gameObject.SetActive(false);
                    break;
                }
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {

        if (MainDriver.Instance.gameMode != EGameMode.TUTORIAL)
        {
            if (col.gameObject.CompareTag(Constants.TAG_ENEMY))
            {
                // Reads the kill count, adds one and writes it back; a missing key counts as 0.
                int enemyCount = PlayerPrefs.GetInt(Constants.ENEMY_KILLED, 0);
                enemyCount++;
                GameEventManager.TriggerCollectionOfItem(Constants.MOVING_OBST);
                PlayerPrefs.SetInt(Constants.ENEMY_KILLED, enemyCount);
                // The Kill-tagged collider sits on a child, so the Obstacle is looked up on its
                // parent; the tutorial branch expects it on the hit object itself.
                col.transform.parent.GetComponent<Obstacle>().DeActiveAnimation();
                GameData.isEnemyHitBullet = true;
                SetState(BulletState.InActive);
                if (GameData.TypeArrow == GameData.ArrowType.BloodArrow)
                {
                    GameData.TypeArrow = GameData.ArrowType.None;
                }
            }
        }
        else
        {
            if (col.gameObject.CompareTag(Constants.TAG_MOVING))
            {
                col.transform.GetComponent<Obstacle>().DeActiveAnimation();
                SetState(BulletState.InActive);
            }
        }

    }
}
