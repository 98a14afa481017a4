// Stand-in for the Unity engine, not Unity's code: objects, components and the MonoBehaviour
// lifecycle, with only the members that the game's scripts, the start and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => a || b ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).FirstOrDefault();

		/// <summary>A new object under parent with new components of the original object's types.</summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Component
		{
			// Unity's Instantiate clones the original's field values and child objects. This stub
			// only adds new components of the same types, with default fields and no children. The
			// clone is also always active, even when the original is hidden.
			GameObject go = new GameObject(original.name + "(Clone)");
			foreach (Component c in original.gameObject.components.Where(c => !(c is Transform) || c is RectTransform))
			{
				go.AddComponent(c.GetType());
			}
			go.transform.SetParent(parent);
			return (T)go.components.First(c => c.GetType() == original.GetType());
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as GameObject) ?? ((Component)target).gameObject).keepOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			if (c is Transform t)
			{
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			Engine.FillSerializedDefaults(c);
			if (c is MonoBehaviour m && !Engine.building && activeInHierarchy)
			{
				m.Enable();
			}
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && !Engine.building)
			{
				Engine.Activate(this, value);
			}
		}

		/// <summary>
		/// An undefined tag gives null in this stub. In Unity, it throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) =>
			Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

		/// <summary>Calls the named method on each of the object's scripts that has it.</summary>
		public void SendMessage(string methodName, object value)
		{
			// A method that no script has is skipped silently here. By default, Unity logs an
			// error when a message has no receiver.
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
			{
				m.Call(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal void Enable()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			Call("OnEnable");
		}

		/// <summary>Calls a method by name, private ones too; what it throws is logged, as Unity logs it.</summary>
		internal void Call(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(this, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object waitingFor;
		float resumeAt;
		int yieldedInFrame;

		internal bool Ready => waitingFor switch
		{
			WaitForSeconds _ => Time.time >= resumeAt,
			AsyncOperation operation => operation.isDone,
			WWW www => www.isDone,
			_ => Engine.frameCount > yieldedInFrame,
		};

		internal void Step()
		{
			try
			{
				done = !routine.MoveNext();
				waitingFor = done ? null : routine.Current;
				yieldedInFrame = Engine.frameCount;
				if (waitingFor is WaitForSeconds wait)
				{
					resumeAt = Time.time + wait.seconds;
				}
			}
			catch (Exception e)
			{
				done = true;
				Debug.LogException(e);
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
