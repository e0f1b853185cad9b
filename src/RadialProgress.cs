/*
 * Loops a radial fill: currentValue rises by speed per second until it reaches 100, then restarts
 * at 0, and the image shows currentValue / 100.
 */
using UnityEngine.UI;
using UnityEngine;

public class RadialProgress : MonoBehaviour {

    public Image LoadingBar;
    private float currentValue;
    public float speed;
	
    void Start()
    {}
	void Update () {
       
            if (currentValue < 100)
            {
                currentValue += speed * Time.deltaTime;

            }
            else
            {
                currentValue = 0;
            }
        
        LoadingBar.fillAmount = currentValue / 100;

    }
}
