// Stand-in for the Unity engine's object model (a plain replacement that lets the game's scripts run,
// not the engine): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, RectTransform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// As in Unity, a destroyed object, or one of a destroyed GameObject, counts as false.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return o != null && !(o is Component c ? c.gameObject.destroyed : o.destroyed);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>(false).FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
		{
			// Only components are searched, so asking for GameObject itself finds nothing here,
			// whereas Unity returns the GameObjects.
			return GameObject.all.Where(g => includeInactive || g.activeInHierarchy)
				.SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).keptOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		internal bool active = true;
		internal static int constructing;

		public Transform transform { get; private set; }

		/// <summary>
		/// A RectTransform among the components takes the place of the Transform, as in Unity.
		/// </summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			this.components.Add(transform);
			all.Add(this);
			foreach (Type type in components.Where(t => t != typeof(RectTransform)))
				AddComponent(type);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			constructing++;
			Component component;
			try { component = (Component)Activator.CreateInstance(type, true); }
			finally { constructing--; }
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy)
				Engine.Enable(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

		/// <summary>
		/// This object's components first, then its children's, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy)
				return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(
				child => child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.Activate(this);
			else if (was && !activeInHierarchy)
				Engine.Deactivate(this);
		}

		public static GameObject Find(string name)
		{
			// The name is matched whole; Unity also reads a name containing '/' as a path down the
			// hierarchy, which this does not.
			return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				received |= Engine.Send(script, methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, onEnableCalled, started;
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		/// <summary>
		/// A plain field that moving the parent leaves unchanged, unlike Unity's position, which is
		/// in world space and follows the parent.
		/// </summary>
		public Vector3 position;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
