/*
 * Declares state and type enums and a persistable contract whose only member is a get-only list of
 * Achievement objects.
 */
using System.Collections.Generic;
using com.ralsabex.common;

namespace com.ralsabex.achievement
{
	public enum AchievementState
	{
		Locked,
		InProgress,
		Completed
	}

	public enum AchievementType
	{
		Avoid,
		Collect,
		Reach,
		Unlock,
		Quest
	}

	public interface IAchievementData:IPersistable
	{
		List<Achievement> AchievementsList { get;}
	}
}
