/*
 * A serializable record of one playable character's stats, so Unity can store and edit it inside
 * an asset; it holds data only.
 */
using UnityEngine;

namespace Game.Character
{
    [System.Serializable]
    public class PlayerCharacter {

        public int playerIndexValue;
        public int playerCost;
        public string playerName;
        public int playerHealth;
        public int playerMaxHealth;
        public int playerAttack;
        public float playerSpeed;
        public float speedMultiplier;
    }
}
