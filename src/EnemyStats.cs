/*
 * Holds per-enemy tuning values set in the Inspector; EnemyDetector reads obstacleName from it.
 */
using UnityEngine;
using UnityEngine.Events;
public enum EnemyType
{
    wolf, snake, bird, SlowMoving, FastMoving, BigAnimal, Static
}

public class EnemyStats : MonoBehaviour
{
    public EnemyType type;
    public int damageDealt;
    public int health;
    public float speed;
    public string obstacleName;
   
}
