/*
 * Animates a saw by showing each sprite in rotateFrames for 0.2 s while the object is enabled.
 * Outside Story mode, touching the object tagged MainCamera reports the obstacle as avoided and
 * deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Saw : MonoBehaviour
{

    public Sprite[] rotateFrames;
    int frameNum;

    private SpriteRenderer _renderer;

    private WaitForSeconds rotateWait = new WaitForSeconds(.2f);
    private void OnEnable()
    {
        _renderer = transform.GetComponent<SpriteRenderer>();

        StopCoroutine(Rotate());
        StartCoroutine(Rotate());
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(MainDriver.Instance.gameMode != EGameMode.Story)
        {
            if (other.gameObject.CompareTag("MainCamera"))
            {
                GameEventManager.TriggerObstacleAvoided();
                gameObject.SetActive(false);
            }
        }
    }

    IEnumerator Rotate()
    {
        for (int i= 0; i< rotateFrames.Length; i++)
        {
            _renderer.sprite = rotateFrames[i];
            yield return rotateWait;
        }

        // After the last frame a fresh coroutine starts, so the cycle loops until the object is
        // disabled.
        StartCoroutine(Rotate());
    }
}
