/*
 * An asset type, created from the EnemyCharacter menu entry, that holds a single EnemyCharacter
 * record.
 */
using UnityEngine;
using Game.EnemyCharacter;

[CreateAssetMenu(menuName = "EnemyCharacter")]
public class EnemyCharacterAssetManager : ScriptableObject
{
    public EnemyCharacter enemyCharacter;

}
