/*
 * A serializable record of one enemy's stats and behaviour type, editable inside an asset.
 */
using UnityEngine;

namespace Game.EnemyCharacter
{
    [System.Serializable]
    public class EnemyCharacter {

        public string enemyName;
        public int damage;
        public float enemySpeed;
        public float speedMultiplier;
        public BehaviourType behaviourType;
    }
}
