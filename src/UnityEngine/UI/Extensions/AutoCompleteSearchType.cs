/*
 * Declares a two-member enum whose implicit values are 0 and 1.
 */
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
	public enum AutoCompleteSearchType
	{
		ArraySort,
		Linq
	}
}
