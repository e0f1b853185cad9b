/*
 * Declares a persistable contract with a read-write refresh hour count and quest list.
 */
using com.ralsabex.common;
using System.Collections.Generic;
using UnityEngine;

namespace com.ralsabex.quest
{
    public interface IQuests:IPersistable
    {
		int RefreshTime_Hours{ get; set;}
		List<Quest> QuestList { get; set;}
    }
}
