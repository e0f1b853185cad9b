/*
 * Declares BehaviourType, an enum with no members.
 */
namespace Game.EnemyCharacter
{
    public enum BehaviourType
    {
    }
}
