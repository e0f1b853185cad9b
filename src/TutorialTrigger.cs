using UnityEngine;

/// <summary>
/// Sits on the tutorial's trigger objects ("Trigger1".."Trigger8") and hands the object's name to
/// GameTutorial when the player enters and leaves it.
/// </summary>
public class TutorialTrigger : MonoBehaviour
{
    private GameTutorial gameTutorial;

    void Awake()
    {
        gameTutorial = FindObjectOfType<GameTutorial>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag(Constants.TAG_PLAYER))
            gameTutorial.SetTutorialData(gameObject.name);
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag(Constants.TAG_PLAYER))
            gameTutorial.HideTutorialData(gameObject.name);
    }
}
