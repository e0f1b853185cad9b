/*
 * Moves this object to follow the mouse and reports its position, trigger contacts and left clicks
 * to VRInputModule, keeping the last entered collider as the click target. A separate helper
 * re-expresses one RectTransform's position as an anchored position in another RectTransform.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
	public static class RectTransformExtension
	{
		public static Vector2 switchToRectTransform(
			this RectTransform from, RectTransform to)
		{
			Vector2 localPoint;
			Vector2 fromPivotDerivedOffset = new Vector2(
				from.rect.width * from.pivot.x + from.rect.xMin, 
				from.rect.height * from.pivot.y + from.rect.yMin);
			// A null camera maps world to screen as for a screen-space overlay canvas; the same
			// null is passed back when converting into the target rect.
			Vector2 screenP = RectTransformUtility.WorldToScreenPoint(
				null, from.position);
			screenP += fromPivotDerivedOffset;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(
				to, screenP, null, out localPoint);
			Vector2 pivotDerivedOffset = new Vector2(
				to.rect.width * to.pivot.x + to.rect.xMin, 
				to.rect.height * to.pivot.y + to.rect.yMin);
			// Result is in the target's anchored coordinates, so it can be assigned straight to
			// another child's anchoredPosition under the same parent.
			return to.anchoredPosition + localPoint - pivotDerivedOffset;
		}
	}

	[AddComponentMenu("UI/Extensions/VR Cursor")]
	public class VRCursor : MonoBehaviour
	{
		
		public float xSens;
		public float ySens;
		Collider currentCollider;

		void Update()
		{
			Vector3 updatedPos;
			//keep track of the mouse position
			updatedPos.x = Input.mousePosition.x * xSens;
			// Mouse pixels are scaled per axis and y is shifted down one unit, e.g. y 200 with
			// ySens 0.01 gives 2 - 1 = 1.
			updatedPos.y = Input.mousePosition.y * ySens - 1f;
			updatedPos.z = transform.position.z;
			
			transform.position = updatedPos;
			
			VRInputModule.cursorPosition = transform.position;
			
			//fire on click
			if(Input.GetMouseButtonDown(0))
			{
				// A click only submits while a trigger is being touched.
				if(currentCollider)
				{
					VRInputModule.PointerSubmit(currentCollider.gameObject);
				}
			}
		}
		
		void OnTriggerEnter(Collider other)
		{
			VRInputModule.PointerEnter(other.gameObject);
			currentCollider = other;
		}
		
		void OnTriggerExit(Collider other)
		{
			VRInputModule.PointerExit(other.gameObject);
			// Cleared on any exit, whichever collider left.
			currentCollider = null;
		}
	}
}
