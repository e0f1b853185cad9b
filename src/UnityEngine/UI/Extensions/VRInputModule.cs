namespace UnityEngine.UI.Extensions
{
	/// <summary>
	/// Input for VRCursor: the object the cursor is over, and a click on it.
	/// </summary>
	public static class VRInputModule
	{
		public static Vector3 cursorPosition;

		/// <summary>
		/// The object the cursor is over, or null.
		/// </summary>
		public static GameObject targetObject;

		public static void PointerEnter(GameObject obj)
		{
			targetObject = obj;
		}

		public static void PointerExit(GameObject obj)
		{
			if (targetObject == obj)
				targetObject = null;
		}

		/// <summary>
		/// Clicks the object's Button, as a pointer click on it would.
		/// </summary>
		public static void PointerSubmit(GameObject obj)
		{
			Button button = obj.GetComponent<Button>();
			if (button != null && button.interactable)
				button.onClick.Invoke();
		}
	}
}
