/*
 * A serializable record of one shop entry, holding its id, name, value string and health.
 */
using UnityEngine;

namespace Game.ShopItem
{
    [System.Serializable]
    public class ShopItem {

        public int id;
        public string itemName;
        public string itemValue;
        public int health;
    }
}
