using UnityEngine;

public class Invinvible : MonoBehaviour
{
    public GameObject BalooInvincibleEffect;
    public GameObject BhagheeraInvisibleEffect;
    public GameObject InviciblePowerup;
    public GameObject InvisiblePowerup;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
