/*
 * Reacts to 2D trigger contacts for an enemy. When the player touches it while holding the
 * FireStick power-up, it raises the fire-stick, avoided and collected events and hides its parent
 * object. Otherwise it plays the attack animation, and any other collider sets it walking. A
 * five-second coroutine clears the in-range flag and copies it onto the player's animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class EnemyDetector : MonoBehaviour
{
    private bool isCollided;
    int counter;
    public Animator attackAnim;
    public EnemyStats stats;

   
    private void OnEnable()
    {
        isCollided = false;

    }

    void Start()
    {
        
        counter = 2;
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }
  
    IEnumerator setfalse()
    {
        yield return new WaitForSeconds(5f);
        isCollided = false;
        PlayerController.instance.playerAnim.SetBool("SomeOneInRange", isCollided);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {

            if (PlayerController.instance.GetCurrentPowerUp() == PowerupTypes.FireStick)
            {

                GameEventManager.TriggerFireStickApplied(stats.obstacleName, transform.parent.gameObject.transform.position);

                GameEventManager.TriggerObstacleAvoided();
                // The parent's name must parse as an int, such as "7"; any other name throws
                // FormatException before the parent is hidden.
                GameEventManager.TriggerObstacleCollected(int.Parse(gameObject.transform.parent.name));
                transform.parent.gameObject.SetActive(false);
            }
            else
            {
                attackAnim.Play("attack");
            }
        }
        else
        {
            attackAnim.Play("walk");
        }
    }
}
