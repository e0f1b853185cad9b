using UnityEngine;

/// <summary>
/// Menu platform effect.
/// </summary>
public class MenuPlatfromEffect : MonoBehaviour {
	/// <summary>
	/// The moving direction.
	/// </summary>
	Vector3 movingDirection = -Vector3.right;
	/// <summary>
	/// The speed of the move.
	/// </summary>
	float moveSpeed;
	/// <summary>
	/// The is stop.
	/// </summary>
	bool isStop;
	/// <summary>
	/// The initial position.
	/// </summary>
	public Vector3 initialPos ;
	// Use this for initialization
	void OnEnable () {
		GameEventManager.GameStart+=StartMove;
		GameEventManager.RunNow+= Stop;	
	}

	void OnDisable()
	{
		GameEventManager.GameStart-=StartMove;
		GameEventManager.RunNow -= Stop;
	}
	void Start () {
		initialPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// Wraps the platform around: once its world x drops below -13 it jumps to 17, giving a
		// 30-unit loop.
		if(transform.position.x>=-13f)
		{
			transform.localPosition += movingDirection * moveSpeed * Time.deltaTime; 
		}
		else
		{
			transform.position = new Vector3(17f,transform.position.y,transform.position.z);
			
		}
		// The platform hides itself for good once the player has travelled more than 20.
		if(PlayerController.distanceTraveled>20)
		{
			gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Stop this instance.
	/// </summary>
	void Stop()
	{
		isStop = true;
		moveSpeed = 0;

	}
	/// <summary>
	/// Starts the move.
	/// </summary>
	void StartMove()
	{
		initialPos = transform.localPosition;
		
		transform.localPosition = initialPos;
		isStop = false;
		
		// Moves left at 4 units per second until RunNow sets the speed to 0.
		moveSpeed = 4;
		gameObject.SetActive(true);
	
	}
}
