/*
 * Declares a two-member enum with Auto as 0 and Manual as 1.
 */
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
	public enum NavigationMode
	{
		Auto,
		Manual,
	}
}
