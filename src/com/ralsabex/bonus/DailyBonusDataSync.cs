using UnityEngine;

namespace com.ralsabex.bonus
{
    public class DailyBonusDataSync : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
