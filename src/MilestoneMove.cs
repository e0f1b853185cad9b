using UnityEngine;

public class MilestoneMove : MonoBehaviour {
	private bool isPlayerMove;
	void OnEnable () {
		//initialise isPlayerMove state to false
		isPlayerMove = false;
		// Subscribes only while enabled, so a disabled milestone ignores RunNow.
		GameEventManager.RunNow+= MoveNow;
	}

	void OnDisable()
	{
		GameEventManager.RunNow -= MoveNow;
		isPlayerMove = true;
	}

	RectTransform _rectTransform;
	//variable storing the Rect transform of the GameObject to which this C# script attached
	void Start () {
		_rectTransform = GetComponent<RectTransform>();
	}
	
	void Update () {
		// Moving milestones forward till it reaches its actual place in the parallax
		if (isPlayerMove)
		{
			// After RunNow the milestone moves right at 5 units per second, and it stops once its
			// world x passes 10.
			_rectTransform.Translate(5 * Time.deltaTime, 0, 0);
		}
		if (isPlayerMove)
		{
			if (transform.position.x > 10f)
			{
				isPlayerMove = false;
			}
		}
	}

	void MoveNow()
	{
		// Activate the movement of the milestone
		isPlayerMove = true;
	}
	
}
