/*
 * Moves an enemy's parent leftward once the player's travelled distance brings it within range,
 * and hides that parent outside Offline mode when the camera trigger reaches it. The fire stick
 * event turns each enabled obstacle marked moving around to run right at speed 15. The
 * powerup-disable event hides those turned obstacles and restores the default left run at 2.5.
 * Enabling resets the collider and enters Active, which rerolls the wave type; disabling enters
 * InActive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Obstacle : MonoBehaviour {
	public EnemyStats stats;
	private Transform Player;
	private Vector3 runningDirection;
	private Vector3 targetPos, startPos;
	private float activationDistance = 15f;
	private float waveValue = 0.0f;
	private bool isAvoided;
	private SpriteRenderer _renderer;
	private int randWavetype = -1;
	public bool isFireStickAffect;
	public bool isMoving= true;
	private WaitForSeconds rotateWait = new WaitForSeconds(0.2f);

	//State info
	private EnemyState m_eCurrentState;
	private EnemyState m_ePrevState;

	WaitForSeconds deactivationWait = new WaitForSeconds(0.05f);
	WaitForSeconds wait2 = new WaitForSeconds(0.05f);
	WaitForSeconds wait3 = new WaitForSeconds(0.05f);
	WaitForSeconds wait4 = new WaitForSeconds(0.05f);

	int frameNum;
	/// <summary>
	/// Every enable turns the collider back on and returns the obstacle to Active, which rerolls
	/// randWavetype. One hidden while the fire stick had it running off walks at the player again.
	/// </summary>
	void OnEnable () {
		// Handlers are added on every enable and removed in OnDisable, so a pooled obstacle that
		// is toggled never collects duplicate subscriptions.
		GameEventManager.DisablePowerUpEvent += GameEventManager_DisablePowerUpEvent;
		GameEventManager.FireStickPowerupApplied += GameEventManager_FireStickPowerupApplied;
		if(isFireStickAffect)
		{
			runningDirection = -Vector3.right;
			stats.speed = 2.5f;
			isFireStickAffect = false;
		}
		if (GetComponent<BoxCollider2D>()) {
			GetComponent<BoxCollider2D> ().enabled = true;
		}
		SetState(EnemyState.Active);
		_renderer = transform.GetComponent<SpriteRenderer>();

	}

	private void GameEventManager_DisablePowerUpEvent(PowerupTypes powerUpType)
	{
		// Any powerup type ends the effect, because the argument is not checked.
		if(isFireStickAffect && isMoving)
		{
			Debug.Log("Enemy Detected");
			runningDirection = -Vector3.right;
			stats.speed = 2.5f;
			isFireStickAffect = false;
			Debug.Log(this.transform.parent.gameObject.name +"== has disabled");
			this.transform.parent.gameObject.SetActive(false) ;

		}
	}
	void OnDisable () {
		GameEventManager.DisablePowerUpEvent -= GameEventManager_DisablePowerUpEvent;
		GameEventManager.FireStickPowerupApplied -= GameEventManager_FireStickPowerupApplied;
		SetState(EnemyState.InActive);
	}

	void GameEventManager_FireStickPowerupApplied(string obstacleName, Vector3 pos)
	{
		// Both arguments are ignored, so every subscribed obstacle that is moving and not yet
		// affected turns around, not only the named one.
		if(!isFireStickAffect && isMoving)
		{
			Debug.Log("Enemy Detected");
			Debug.Log(this.transform.parent.gameObject.name +"== has afected");
			runningDirection = Vector3.right;
			stats.speed = 15f;
			isFireStickAffect = true;
		}
	}

	// Use this for initialization
	void Start () {
		isFireStickAffect = false;
		runningDirection = -Vector3.right;
		// Start runs after the first OnEnable, so that first enable uses the Inspector-assigned
		// stats.
		stats = this.gameObject.GetComponent<EnemyStats>();
	}
	
	// Update is called once per frame
	void Update () {
		switch (stats.type) {
		case EnemyType.SlowMoving:
			if (m_eCurrentState == EnemyState.Active) {
				// For example, a parent at x = 40 with 26 travelled gives 40 − 26 = 14, which is
				// at most 15, so a slow mover starts. The other types wait for a gap of 14.
				if (transform.parent.position.x - PlayerController.distanceTraveled <= activationDistance) {
					transform.parent.Translate (runningDirection * stats.speed * Time.deltaTime, Space.World);
				}
			}
			break;
		case EnemyType.FastMoving:
			if (m_eCurrentState == EnemyState.Active) {
				if (transform.parent.position.x - PlayerController.distanceTraveled <= 14) {
					transform.parent.Translate (runningDirection * stats.speed * Time.deltaTime, Space.World);
				}
			}
			break;
		case EnemyType.BigAnimal:
			if (m_eCurrentState == EnemyState.Active) {
				if (transform.parent.position.x - PlayerController.distanceTraveled <= 14) {
					transform.parent.Translate (runningDirection * stats.speed * Time.deltaTime, Space.World);
				}
			}
			break;
		case EnemyType.Static:
			if (m_eCurrentState == EnemyState.Active) {
				if (transform.parent.position.x - PlayerController.distanceTraveled <= 14) {
					transform.parent.Translate (runningDirection * stats.speed * Time.deltaTime, Space.World);
				}
			}
			break;
		}
	}

	void SetState (EnemyState newState) {
		// Repeated states are ignored, so StateChange and its reroll run only on a real
		// transition.
		if (newState != m_eCurrentState) {
			m_ePrevState = m_eCurrentState;
			m_eCurrentState = newState;
			StateChange ();
		}
	}
	
	void StateChange () {
		switch(m_eCurrentState) {
		case EnemyState.Active:
			// Integer Random.Range excludes the upper bound, so this yields 0 or 1, matching the
			// two wave cases.
			randWavetype = Random.Range(0, 2);
			isAvoided = false;
			break;
		case EnemyState.InActive:
			break;
		}
	}
	float FlyingObstWavetype() {
		// waveValue grows by 4 per second, and dividing by 50 keeps the offset within ±0.02.
		// Before the first Active entry randWavetype is -1, and the method returns -1.
		waveValue = waveValue + Time.deltaTime * 4;

		switch (randWavetype) {
		case 0: return Mathf.Sin(waveValue)/50;
		case 1: return Mathf.Cos(waveValue)/50;
		default: return -1;
		}
	}

	public void PlayWalkAnimation() {
		gameObject.GetComponent<Animator>().Play("walk");
	}
	public void DeActiveAnimation() {
		StartCoroutine(DeActivation());
	}

	IEnumerator DeActivation() {
		// get spriteRenderer for this gameObject
		SpriteRenderer spriteRenderer = this.GetComponent<SpriteRenderer>();
		this.GetComponent<BoxCollider2D>().enabled = false;
		spriteRenderer.enabled = false;
		
		yield return deactivationWait;

		// The renderer is turned back on just before the object turns off, so the next enable
		// shows the sprite; OnEnable restores the collider.
		spriteRenderer.enabled = true;

		this.gameObject.SetActive(false);
	}
	
	void OnBecameInvisible() {
	}

	void OnTriggerEnter2D (Collider2D other) {
		if(stats.obstacleName=="big1" && other.gameObject.CompareTag ("MainCamera"))
		{
			GameData.SherekhanAvoided++;
			PlayerPrefs.SetInt("Sherekhanvoidcount", GameData.SherekhanAvoided);
		}
		// The big1 count above runs in every mode. The parent's name is parsed as an int, so it
		// must be numeric or int.Parse throws before the parent is hidden.
		if (MainDriver.Instance.gameMode != EGameMode.Offline) {
			if (other.gameObject.CompareTag ("MainCamera")) {
				GameEventManager.TriggerObstacleAvoided ();
				GameEventManager.TriggerObstacleCollected (int.Parse (gameObject.transform.parent.name));
				isAvoided = !isAvoided;
				gameObject.transform.parent.gameObject.SetActive (false);
			}
		}
	}

}
