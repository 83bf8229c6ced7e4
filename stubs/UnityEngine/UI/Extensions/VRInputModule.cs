// A small working replacement for the UI Extensions library's VRInputModule, which no registry serves
// here: the cursor position and the pointer events that VRCursor hands it, delivered to the object's
// handlers, so a Button under the cursor is clicked on submit.
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
	public static class VRInputModule
	{
		public static Vector3 cursorPosition;

		public static void PointerEnter(GameObject obj)
		{
			ExecuteEvents.Execute(obj, new PointerEventData(), ExecuteEvents.pointerEnterHandler);
		}

		public static void PointerExit(GameObject obj)
		{
			ExecuteEvents.Execute(obj, new PointerEventData(), ExecuteEvents.pointerExitHandler);
		}

		public static void PointerSubmit(GameObject obj)
		{
			ExecuteEvents.Execute(obj, new BaseEventData(), ExecuteEvents.submitHandler);
		}
	}
}
