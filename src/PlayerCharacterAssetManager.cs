/*
 * An asset type, made from the PlayerCharacter menu entry, that holds a single PlayerCharacter
 * record.
 */
using UnityEngine;
using Game.Character;

[CreateAssetMenu(menuName = "PlayerCharacter")]
public class PlayerCharacterAssetManager : ScriptableObject
{
    public PlayerCharacter playerCharacter;

}
