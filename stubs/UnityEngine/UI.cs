// Stand-in for Unity's UI, UnityEvent and event-system packages (a plain replacement, not Unity's
// code): the Text, Image, Button, Toggle and ToggleGroup the game's screens use, and the submit and
// pointer enter/exit events that reach them.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		private readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) { calls.Add(call); }

		public void RemoveAllListeners() { calls.Clear(); }

		public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
	}

	public class UnityEvent<T0>
	{
		private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { calls.Add(call); }

		public void RemoveAllListeners() { calls.Clear(); }

		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface ISubmitHandler : IEventSystemHandler
	{
		void OnSubmit(BaseEventData eventData);
	}

	public interface IPointerEnterHandler : IEventSystemHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler : IEventSystemHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}

	public class BaseEventData { }

	public class PointerEventData : BaseEventData { }

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static readonly EventFunction<ISubmitHandler> submitHandler = (h, d) => h.OnSubmit(d);
		public static readonly EventFunction<IPointerEnterHandler> pointerEnterHandler = (h, d) => h.OnPointerEnter((PointerEventData)d);
		public static readonly EventFunction<IPointerExitHandler> pointerExitHandler = (h, d) => h.OnPointerExit((PointerEventData)d);

		/// <summary>
		/// Delivers the event to the handlers on an active target; false when none took it.
		/// </summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			T[] handlers = target.activeInHierarchy ? target.GetComponents<T>() : new T[0];
			foreach (T handler in handlers)
				functor(handler, eventData);
			return handlers.Length > 0;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	/// <summary>
	/// isPointerInside is what the screen shows as the highlight.
	/// </summary>
	public class Selectable : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
	{
		public bool isPointerInside { get; private set; }

		public void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; }

		public void OnPointerExit(PointerEventData eventData) { isPointerInside = false; }
	}

	public class Button : Selectable, ISubmitHandler
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public void OnSubmit(BaseEventData eventData) { onClick.Invoke(); }
	}

	/// <summary>
	/// onValueChanged is raised only when isOn changes; a toggle turned on first turns the others of
	/// its group off, and one that is on in a group stays on when clicked.
	/// </summary>
	public class Toggle : Selectable, ISubmitHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		private ToggleGroup toggleGroup;
		private bool on;

		public ToggleGroup group
		{
			get { return toggleGroup; }
			set { toggleGroup = value; value.toggles.Add(this); }
		}

		public bool isOn
		{
			get { return on; }
			set
			{
				if (value == on)
					return;
				on = value;
				if (on && toggleGroup != null)
					toggleGroup.NotifyToggleOn(this);
				onValueChanged.Invoke(on);
			}
		}

		public void OnSubmit(BaseEventData eventData)
		{
			if (!on || toggleGroup == null)
				isOn = !on;
		}
	}

	public class ToggleGroup : MonoBehaviour
	{
		internal readonly List<Toggle> toggles = new List<Toggle>();

		internal void NotifyToggleOn(Toggle toggle)
		{
			foreach (Toggle other in toggles)
				if (other != toggle)
					other.isOn = false;
		}
	}
}
